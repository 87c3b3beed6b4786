/*
 * Decrypts hex-encoded DES ciphertext into GBK text, then strips a pagination block from it before
 * returning it. Decode turns the hex input into bytes two digits at a time, decrypts in ECB mode
 * with a hex key, and hands the text to RemovePageNum. RemovePageNum uses isPc to choose between
 * two strippers: one walks div nesting around the melrorix_page_ marker, the other is
 * RemovePageAhref, which cuts the anchor holding the next-page span. The public hex helpers also
 * encode the key and output of the encryptor in MyEncrypt.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace RENNOTIA.Common
{
    public class MyDesAlgorithm
    {
        private const string PageStartDivKey = "<div";
        private const string PageEndDivKey = "</div>";
        private const string PageNumSgeKey = "<span>下一页";

        public static string Decode(string sKey, string pToDecrypt, bool isPc)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.ECB;
            // Each pair of hex digits becomes one byte, so "0aff" yields {0x0A, 0xFF}; the integer
            // division drops a trailing odd digit.
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }
            // sKey must decode to 8 bytes (16 hex digits) for DES; the IV is set but ECB mode does
            // not use it.
            des.Key = hexStr2ByteArr(sKey);
            des.IV = hexStr2ByteArr(sKey);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            ICryptoTransform decryptor = des.CreateDecryptor();
            CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Flushing the final block strips the padding, so ms holds only the plain bytes when
            // it is read below.
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            string content = RemovePageNum(System.Text.Encoding.GetEncoding("GBK").GetString(ms.ToArray()), isPc);
            cs.Dispose();
            decryptor.Dispose();
            des.Dispose();
            return content;
        }


        
        /// <summary>
        /// Writes two lowercase hex digits per byte, so {10, 255} gives "0aff"; the zero pad keeps
        /// values under 16 at two digits.
        /// </summary>
        public static string byteArr2HexStr(byte[] arrB)
        {
            int iLen = arrB.Length;
            // 每个byte用两个字符才能表示，所以字符串的长度是数组长度的两倍 
            StringBuilder sb = new StringBuilder(iLen * 2);
            for (int i = 0; i < iLen; i++)
            {
                int intTmp = (int)arrB[i];
                // 把负数转换为正数 
                while (intTmp < 0)
                {
                    intTmp = intTmp + 256;
                }
                // 小于0F的数需要在前面补0 
                if (intTmp < 16)
                {
                    sb.Append("0");
                }
                sb.Append(Convert.ToString(intTmp, 16));
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Input must have even length: with three characters, the step to i = 2 asks new String
        /// for two characters past the end and throws. Upper and lower case digits are both
        /// accepted.
        /// </summary>
        public static byte[] hexStr2ByteArr(string strIn)
        {
            // 两个字符表示一个字节，所以字节数组长度是字符串长度除以2 
            char[] charArr = strIn.ToArray();
            int iLen = charArr.Length;
            byte[] arrOut = new byte[iLen / 2];
            for (int i = 0; i < iLen; i = i + 2)
            {
                String strTmp = new String(charArr, i, 2);
                arrOut[i / 2] = Convert.ToByte(strTmp, 16);
            }
            return arrOut;
        }

        private static string RemovePageNum(string pagePrviewContent, bool isPc)
        {
            string content = pagePrviewContent;
            if (!string.IsNullOrEmpty(pagePrviewContent))
            {
                if (isPc)
                {
                    //文章阅读原文中分页的临时解决方案
                    int melrorixPageBeginIndex = pagePrviewContent.IndexOf("melrorix_page_");
                    if (melrorixPageBeginIndex > -1)
                    {
                        // The nearest "<div" that fits at or before the marker is taken as the
                        // block start, and the first "</div>" after it as a provisional end.
                        int divBeginIndex = pagePrviewContent.Substring(0, melrorixPageBeginIndex + 1).LastIndexOf(PageStartDivKey);
                        int divEndIndex = pagePrviewContent.Substring(divBeginIndex).IndexOf(PageEndDivKey) + divBeginIndex;

                        string MelrorixPageContentHtml = pagePrviewContent.Substring(divBeginIndex + PageStartDivKey.Length, divEndIndex - divBeginIndex - PageStartDivKey.Length + 1);
                        // Counts "<div" openings nested inside the provisional block: each match
                        // shortens the text by 4, so one nested div gives 4 / 4 = 1.
                        int differenceDivCount = (MelrorixPageContentHtml.Length - MelrorixPageContentHtml.Replace(PageStartDivKey, "").Length) / PageStartDivKey.Length;

                        int endIndex = divEndIndex;
                        int endStrLength = PageEndDivKey.Length;

                        if (differenceDivCount > 0)
                        {
                            string reContent = pagePrviewContent.Substring(divEndIndex + endStrLength);
                            // Each nested div needs one more close tag, so each pass moves
                            // endIndex to the start of the next "</div>" in the remaining text;
                            // the loop stops early if none is left.
                            while (differenceDivCount > 0)
                            {
                                int index = reContent.IndexOf(PageEndDivKey);
                                if (index > -1)
                                {
                                    endIndex += index + endStrLength;
                                    reContent = reContent.Substring(index + endStrLength);
                                    differenceDivCount--;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        // Cuts from the opening "<div" through the end of the matched "</div>";
                        // for "<div a=melrorix_page_><div>x</div></div>tail" the count is 1,
                        // endIndex goes from 28 to 34, 40 characters are removed and only "tail"
                        // remains.
                        content = pagePrviewContent.Remove(divBeginIndex, endIndex - divBeginIndex + endStrLength);
                    }
                }
                else
                {
                    content = RemovePageAhref(pagePrviewContent, PageNumSgeKey);
                }
            }
            return content;
        }

        private static string RemovePageAhref(string pagePriviewContent, string strPattern)
        {
            var stratWord = pagePriviewContent.IndexOf(strPattern);
            string content = pagePriviewContent;
            if (stratWord != -1)
            {
                var aBeginIndex = pagePriviewContent.Substring(0, stratWord + 1).LastIndexOf("<a");
                // The search starts one past the marker, so the relative index plus stratWord
                // lands one before "/a>"; the +1 in the Remove count makes up for it, and the cut
                // ends at the closing '>'. Only the first marker's anchor is removed.
                var aEndindex = pagePriviewContent.Substring(stratWord + 1).IndexOf("/a>") + stratWord;
                content = pagePriviewContent.Remove(aBeginIndex, aEndindex + "/a>".Length - aBeginIndex + 1);
            }
            return content;
        }
    }
}
