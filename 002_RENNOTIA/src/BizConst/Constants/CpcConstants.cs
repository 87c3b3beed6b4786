namespace RENNOTIA.BizConst.Constants
{
    ///<summary>
    /// 物料的业务常量。长度均按ANSI字节计。
    ///</summary>
    public class CpcConstants
    {
        public const string HTTP_URL_PROTOCOL = "http://";
        public const string HTTPS_URL_PROTOCOL = "https://";
        public const int HTTPHEAD_LENTGH = 7;

        /// <summary>
        /// 预算范围（0为不限，不在此范围内校验）。
        /// </summary>
        public const double MIN_BUDGET_VALUE = 50;
        public const double MAX_BUDGET_VALUE = 10000000;

        /// <summary>
        /// 单次操作最多选择的推广组数（提示文字写明50）。
        /// </summary>
        public const int SUPPER_CROWNIEDA_SELECTED_GROUP_NUMBER_MAX = 50;

        /// <summary>
        /// 通用词有图模板显示6行，无图模板8行。
        /// </summary>
        public const int CROWN_COMMON_KEYWORD_HASPIC_MAX_SUBCHAIN_NUMBER = 6;
        public const int CROWN_COMMON_KEYWORD_NOPIC_MAX_SUBCHAIN_NUMBER = 8;

        /// <summary>
        /// 通用词一行（标题加各子链名称）的总字节数范围。
        /// </summary>
        public const int PC_CROWN_COMMON_KEYWORD_MIN_TOTAL_BYTECOUNT = 4;
        public const int PC_CROWN_COMMON_KEYWORD_MAX_TOTAL_BYTECOUNT = 44;

        /// <summary>
        /// 超级皇冠活动描述与子链名称的最少字节数。
        /// </summary>
        public const int CPC_SUPER_CROWN_SINGLE_ACTION_NAME_MIN_LEN = 4;
        public const int CPC_SUPER_CROWN_SINGLE_SUBCHAIN_NAME_MIN_LEN = 4;
    }
}
