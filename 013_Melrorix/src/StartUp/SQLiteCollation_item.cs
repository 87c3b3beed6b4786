/*
 * Defines two SQLite functions registered at startup: a PinYin collation that orders strings with
 * string.Compare, and a CpcLength scalar returning a length where U+0000 and characters at or
 * above U+00FF count two and all others count one.
 */
using System;
using System.Data.SQLite;
namespace Melrorix.StartUp
{
    [SQLiteFunction(Name = "PinYin", FuncType = FunctionType.Collation)]
    class SQLiteCollation_PinYin : SQLiteFunction
    {
        /// <summary>
        /// 中文比较集合
        /// </summary>
        public override int Compare(string x, string y)
        {
            // Uses the current culture's comparison, so sort order follows the machine's culture
            // settings.
            return string.Compare(x, y);
        }
    }


    [SQLiteFunction(Arguments = 1, Name = "CpcLength", FuncType = FunctionType.Scalar)]

    class SQLiteCollation_CpcLength : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {

            // A non-string argument, such as an integer or NULL, becomes null and yields 0.
            string text = args[0] as string;

            return this.StrLength(text);

        }

        public int StrLength(string text)
        {

            if (string.IsNullOrEmpty(text))
            {

                return 0;

            }

            int byteLength = 0;

            CharEnumerator chars = text.GetEnumerator();

            while (chars.MoveNext())
            {

                // For example, "ab中" gives 1 + 1 + 2 = 4.
                byteLength += ((chars.Current <= '\0') || (chars.Current >= 'ÿ')) ? 2 : 1;

            }

            return byteLength;

        }
    }
}
