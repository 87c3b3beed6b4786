/*
 * Decrypts hex-encoded DES ECB text into GBK text, then strips a pagination fragment from the
 * result. It also provides the hex and byte converters that MyEncrypt uses. Decode turns the
 * ciphertext into bytes two hex digits at a time, takes its key from a hex string, decrypts into
 * memory and decodes the bytes as GBK. RemovePageNum then trims the text: when isPc is set it
 * removes the div around a marker id, and otherwise it removes the anchor holding a next-page
 * span.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;


namespace RENNOTIA.Common
{
    public class MyDesAlgorithm
    {
        /// <summary>
        /// 解密
        /// </summary>
        public static string Decode(string sKey, string pToDecrypt, bool isPc)
        {

            // Key and IV both come from sKey read as hex, so sKey must hold 16 hex digits to give
            // DES its 8-byte key. ECB mode does not use the IV.
            DESCryptoServiceProvider desProvider = new DESCryptoServiceProvider();
            desProvider.Mode = CipherMode.ECB;

            //关键点
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];

            int x, i;
            // Each pair of hex digits becomes one byte; for example, "0AFF" yields 10 and 255. A
            // trailing odd digit is dropped by the integer halving.
            for (x = 0; x < pToDecrypt.Length / 2; x++)
            {
                i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }

            desProvider.Key = MyDesAlgorithm.hexStr2ByteArr(sKey);
            desProvider.IV = MyDesAlgorithm.hexStr2ByteArr(sKey);

            MemoryStream ms = new MemoryStream();
            ICryptoTransform decryptor = desProvider.CreateDecryptor();
            CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Processes the last block and strips the padding. Input that is not a whole number of
            // blocks, or that has bad padding, throws here.
            cs.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();

            //2015年09月11日后的返回byte[]
            string result = RemovePageNum(System.Text.Encoding.GetEncoding("GBK").GetString(ms.ToArray()), isPc);

            // The plaintext has already been copied out with ms.ToArray, so closing the
            // CryptoStream, which also closes ms, loses nothing.
            cs.Dispose();
            decryptor.Dispose();
            desProvider.Dispose();

            return result;
        }

        /// <summary>
        /// Byte数组转换为16进制字符串
        /// </summary>
        /// <param name="arrB">由Byte数组</param>
        /// <returns></returns>
        public static string byteArr2HexStr(byte[] arrB)
        {
            // Values below 16 get a leading zero, so each byte yields exactly two lowercase hex
            // digits; for example, 10 becomes "0a" and 255 becomes "ff".
            int iLen = arrB.Length;

            // 每个byte用两个字符才能表示，所以字符串的长度是数组长度的两倍
            StringBuilder sb = new StringBuilder(iLen * 2);

            for (int i = 0; i < iLen; i++)
            {
                int intTmp = arrB[i];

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
        /// 16进制字符串转换为Byte数组
        /// </summary>
        /// <param name="strIn">16进制字符串</param>
        /// <returns></returns>
        public static byte[] hexStr2ByteArr(String strIn)
        {

            // Reads two characters at a time, so the input length must be even. With an odd
            // length, the last new string(chars, i, 2) reads past the end and throws. Example:
            // "1F80" gives the bytes 31 and 128.
            char[] chars = strIn.ToCharArray();

            int len = chars.Length;

            byte[] arrOut = new byte[len / 2];

            for (int i = 0; i < len; i += 2)
            {

                string tmpstr = new string(chars, i, 2);

                arrOut[i / 2] = Convert.ToByte(tmpstr, 16);

            }

            return arrOut;

        }

        /// <summary>
        /// In the PC case, finds the first marker and backs up to the nearest "&lt;div" before it.
        /// It then counts the further "&lt;div" openings that appear before that div's first
        /// "&lt;/div&gt;" and skips one extra "&lt;/div&gt;" for each, so the whole nested block is
        /// removed. Null or empty text is returned unchanged.
        /// </summary>
        private static string RemovePageNum(string pagePrviewContent, bool isPc)
        {
            string removedPageStr = pagePrviewContent;
            if (!string.IsNullOrEmpty(pagePrviewContent))
            {
                if (isPc)//去掉下一页标签
                {
                    int p = pagePrviewContent.IndexOf("melrorix_page_");
                    if (p > -1)
                    {
                        string strPrev = pagePrviewContent.Substring(0, p + 1);
                        int divPrev = strPrev.LastIndexOf("<div");
                        string strLast = pagePrviewContent.Substring(divPrev);
                        int index = strLast.IndexOf("</div>") + divPrev;

                        //判断之前是否还有其他的div标签，没有的话结束，有的话，获取第一个/div
                        string str = pagePrviewContent.Substring(divPrev + "<div".Length, index - divPrev - "<div".Length + 1);
                        // Counts occurrences by length difference: each "<div" removed shortens
                        // the string by 4, so two nested openings shorten it by 8 and give a count
                        // of 2.
                        int strCount = (str.Length - str.Replace("<div", "").Length) / ("<div".Length); //获取div标签的个数
                        int len = index;
                        int divCloseLen = "</div>".Length;
                        if (strCount > 0)
                        {
                            string slitStr = pagePrviewContent.Substring(index + divCloseLen);
                            while (strCount > 0)
                            {
                                int divIndex = slitStr.IndexOf("</div>");
                                if (divIndex > -1)
                                {
                                    len += divIndex + divCloseLen;
                                    slitStr = slitStr.Remove(0, divIndex + divCloseLen);
                                    strCount--;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        // len ends at the start of the last matched "</div>", so adding that tag's
                        // length makes the removal run through the end of the closing tag.
                        removedPageStr = pagePrviewContent.Remove(divPrev, len - divPrev + divCloseLen);
                    }
                }
                else
                {
                    //去掉下一页链接
                    //<a class="np" onclick="_$preac.nextPage(1, this);" href="javascript:;">下一页&gt;</a> 
                    removedPageStr = RemovePageAhref(pagePrviewContent, "<span>下一页");
                }
            }

            return removedPageStr;
        }

        private static string RemovePageAhref(string pagePriviewContent, string strPattern)
        {
            // Removes everything from the last "<a" before the pattern through the end of the
            // first "/a>" after it. The +1 in the count makes up for strLast starting one
            // character past index. If the pattern is absent, the text is returned as it came in.
            int index = pagePriviewContent.IndexOf(strPattern);
            string removedAStr = pagePriviewContent;
            if (index != -1)
            {
                string strPrv = pagePriviewContent.Substring(0, index + 1);
                int aIndexPrv = strPrv.LastIndexOf("<a");
                string strLast = pagePriviewContent.Substring(index + 1);
                int aILen = strLast.IndexOf("/a>") + index;
                removedAStr = pagePriviewContent.Remove(aIndexPrv, aILen + "/a>".Length - aIndexPrv + 1);
            }
            return removedAStr;
        }
    }
}
