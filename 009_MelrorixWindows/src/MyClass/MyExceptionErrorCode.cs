/*
 * Maps numeric API error codes to Chinese error messages through one static dictionary. The static
 * constructor fills the dictionary once, routing every entry through ErrorsAdd, before
 * GetErrorMessage is first used. After that, GetErrorMessage only reads it. Codes are grouped by
 * numeric range: 1–56 for general and login errors, 1000xxx for account and object-id errors,
 * 1005xxx for plans, 1010xxx for groups, and 1015xxx/1018xxx/1019xxx for creatives. The remaining
 * ranges are 1020xxx/1023xxx for keywords, 1039xxx, 1025xxx/1028xxx for reports, 2025xxx for local
 * report download, and 2080xxx for IP exclusion.
 */
using System;
using System.Collections.Generic;

namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// Api异常错误码的帮助类
    /// </summary>
    public class MyExceptionErrorCode
    {
        /// <summary>
        /// 所有异常code
        /// 注意：不要改变顺序
        /// </summary>
        private static Dictionary<long, String> Errors;

        /// <summary>
        /// 往 Errors 里添加code 和 errorMsg
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        private static void ErrorsAdd(long key, String value)
        {
            // A repeated key is skipped, so the first message registered for a code wins.
            // Dictionary.Add would otherwise throw ArgumentException, which would abort the static
            // constructor and make every later use of the class throw TypeInitializationException.
            if (Errors.ContainsKey(key))
            {
                return;
            }
            // The dictionary is only written here, and ErrorsAdd is only called from the static
            // constructor, so its contents are fixed once the type has initialised.
            Errors.Add(key, value);
        }

        /// <summary>
        /// 初始化 Errors即可实现转换为键值对
        /// </summary>
        static MyExceptionErrorCode()
        {
            //通用错误
            Errors = new Dictionary<long, string>();
            // General codes are sparse: 11–17, 19, 21 and the values between 31 and 53 are not
            // registered, so for example code 15 falls through to the generic text in
            // GetErrorMessage.
            ErrorsAdd(1, "用户Id不存在");
            ErrorsAdd(2, "用户操作没权限");
            ErrorsAdd(3, "系统错误");
            ErrorsAdd(4, "参数为空");
            ErrorsAdd(5, "请输入用户名");
            ErrorsAdd(6, "无效的用户名");
            ErrorsAdd(7, "请输入密码");
            ErrorsAdd(8, "密码错误");
            ErrorsAdd(9, "请求头里缺少token");
            ErrorsAdd(10, "无效的token，请确保管家升级至最新版本");
            ErrorsAdd(18, "配额不足");
            ErrorsAdd(20, "请求头无效，一般为soapheader设置authheader格式不正确");
            ErrorsAdd(22, "请求头里缺少代理商密码");
            ErrorsAdd(23, "无效的代理商用户名");
            ErrorsAdd(24, "代理商密码错误");
            ErrorsAdd(25, "您不是API用户");
            ErrorsAdd(26, "该IP已经被封禁");
            ErrorsAdd(31, "网络异常");
            ErrorsAdd(53, "整账户下载fileId无效");
            ErrorsAdd(54, "整账户下载过程出现异常");
            ErrorsAdd(55, "整账户下载文件未生成");
            ErrorsAdd(56, "该账户有正在处理的下载请求");
            //账户错误码
            ErrorsAdd(1000002, "账户预算不是数字");
            // The account block runs from 1000002 to 1000010, then continues at 1000011 with
            // not-found and permission errors for plans, groups, keywords and creatives, ending at
            // 1000037 and 1000038.
            ErrorsAdd(1000003, "账户预算超出范围");
            ErrorsAdd(1000004, "账户预算次数超过限制");
            ErrorsAdd(1000005, "账户投放地区无效");
            ErrorsAdd(1000006, "IP排除数超过最大限制");
            ErrorsAdd(1000007, "IP排除输入值有误");
            ErrorsAdd(1000008, "startTime为空");
            ErrorsAdd(1000009, "startTime不能晚于当前时间");
            ErrorsAdd(1000010, "startTime时间不能早于3个月");
            //计划、推广组、关键词、创意错误码
            ErrorsAdd(1000011, "计划ID不存在");
            ErrorsAdd(1000012, "推广组Id不存在");
            ErrorsAdd(1000013, "关键词ID不存在");
            ErrorsAdd(1000014, "创意Id不存在");
            ErrorsAdd(1000015, "计划不存在");
            ErrorsAdd(1000016, "推广组不存在");
            ErrorsAdd(1000017, "关键词不存在");
            ErrorsAdd(1000018, "创意不存在");
            ErrorsAdd(1000019, "没有权限操作计划");
            ErrorsAdd(1000020, "没有权限操作推广组");
            ErrorsAdd(1000021, "没有权限操作关键词");
            ErrorsAdd(1000022, "没有权限操作创意");
            ErrorsAdd(1000023, "推广组ID与计划ID不匹配");
            ErrorsAdd(1000024, "创意为空");
            ErrorsAdd(1000025, "账户内的关键词已超过500万上限");
            ErrorsAdd(1000037, "账户预算不能超过1000万");
            ErrorsAdd(1000038, "账户ID不存在");
            //暂定 1003 功能相关错误码
            ErrorsAdd(1003001, "Type输入参数非法");

            //计划错误码
            ErrorsAdd(1005001, "审核中状态的创意不能修改");
            // Plan codes are contiguous from 1005001 to 1005044 except 1005041. Keys 1005005 and
            // 1005013 carry identical text, so a caller holding only the message cannot tell which
            // code produced it.
            ErrorsAdd(1005002, "计划名称为空");
            ErrorsAdd(1005003, "计划名称不能超过50字节");
            ErrorsAdd(1005004, "计划预算不是整数");
            ErrorsAdd(1005005, "计划预算不能超过1000万");
            ErrorsAdd(1005006, "计划投放地区值非法");
            ErrorsAdd(1005007, "计划是否关联值非法");
            ErrorsAdd(1005008, "同一个账号下计划数超过300个");
            ErrorsAdd(1005009, "与账户内计划名称重复");
            ErrorsAdd(1005010, "与本次新增的计划名称重复");
            ErrorsAdd(1005011, "计划投放时段格式出错");
            ErrorsAdd(1005012, "计划预算调整次数超出范围");
            ErrorsAdd(1005013, "计划预算不能超过1000万");
            ErrorsAdd(1005014, "否定关键词为空");
            ErrorsAdd(1005015, "否定关键词含有特殊字符");
            ErrorsAdd(1005016, "否定关键词不能超过40字节");
            ErrorsAdd(1005017, "否定关键词格式错误");
            ErrorsAdd(1005018, "否定/精确否定关键词与系统中的否定/精确否定关键词重复");
            ErrorsAdd(1005019, "否定关键词直接字面重复");
            ErrorsAdd(1005020, "否定关键词数目超过最大值");
            ErrorsAdd(1005021, "精确否定关键词为空");
            ErrorsAdd(1005022, "精确否定关键词含有特殊字符");
            ErrorsAdd(1005023, "精确否定关键词不能超过40字节");
            ErrorsAdd(1005024, "精确否定关键词格式错误");
            ErrorsAdd(1005025, "精确否定关键词与当前系统中的关键词重复");
            ErrorsAdd(1005026, "精确否定关键词直接字面重复");
            ErrorsAdd(1005027, "精确否定关键词数目超过最大值");
            ErrorsAdd(1005028, "精确否定关键词与否定关键词重复");
            ErrorsAdd(1005029, "精确否定关键词与否定关键词加起来数目超过最大值");
            ErrorsAdd(1005030, "计划推广时段不合法");
            ErrorsAdd(1005031, "计划保存失败");
            ErrorsAdd(1005032, "计划内存在待审核的关键词");
            ErrorsAdd(1005033, "计划内存在待审核的创意");
            ErrorsAdd(1005034, "计划内存在修改未生效创意");
            ErrorsAdd(1005035, "计划内存在待审核的关键词访问URL");
            ErrorsAdd(1005036, "创建计划发生未知错误");
            ErrorsAdd(1005037, "计划否定/精确否定关键词与关键词重复");
            ErrorsAdd(1005038, "计划的投放地区无效");
            ErrorsAdd(1005039, "创建计划时候账户推广地区未设置");
            ErrorsAdd(1005040, "计划名称存在特殊字符");
            ErrorsAdd(1005042, "否定关键词与系统中已存在的精确否定关键词重复");
            ErrorsAdd(1005043, "精确否定关键词与系统中已经存在的否定关键词重复");
            ErrorsAdd(1005044, "计划的移动出价比例不在0.00-10.00范围内"); 
            
            //推广组错误码
            ErrorsAdd(1010002, "未填写推广组名");
            // Group codes jump from 1010017 to 1010030 and skip 1010047. Any code in those gaps
            // gets the generic fallback text.
            ErrorsAdd(1010003, "推广组名称不能超过30字节");
            ErrorsAdd(1010004, "推广组价格不是数字");
            ErrorsAdd(1010005, "出价有误");
            ErrorsAdd(1010006, "同一个计划下推广组数超过上限");
            ErrorsAdd(1010007, "与计划内的组名称重复");
            ErrorsAdd(1010008, "与本次新增的组名称重复");
            ErrorsAdd(1010009, "推广组不存在");
            ErrorsAdd(1010010, "推广组存储失败");
            ErrorsAdd(1010011, "推广组内存在待审核的关键词");
            ErrorsAdd(1010012, "推广组内存在待审核的创意");
            ErrorsAdd(1010013, "推广组内存在修改未生效创意");
            ErrorsAdd(1010014, "推广组内存在待审核的关键词访问URL");
            ErrorsAdd(1010015, "推广组属性非法");
            ErrorsAdd(1010016, "推广组出价未设置");
            ErrorsAdd(1010017, "推广组名存在非法字符");
            ErrorsAdd(1010030, "否定关键词为空");
            ErrorsAdd(1010031, "否定关键词含有特殊字符");
            ErrorsAdd(1010032, "否定关键词长度不能超过40字节");
            ErrorsAdd(1010033, "否定关键词格式错误");
            // GetErrorMessage returns this template with the literal {0} still in it. The caller
            // must format it, e.g. string.Format(GetErrorMessage(1010034), "G1") puts G1 on the
            // line after the newline.
            ErrorsAdd(1010034, "以下推广组本次添加的否定关键词与该组已有的否定/精确否定关键词重复\n{0}");
            ErrorsAdd(1010035, "否定关键词直接字面重复");
            ErrorsAdd(1010036, "以下推广组添加的否定/精确否定关键词已超过200个的上限\n{0}！");
            ErrorsAdd(1010037, "精确否定关键词为空");
            ErrorsAdd(1010038, "精确否定关键词含有特殊字符");
            ErrorsAdd(1010039, "精确否定关键词长度不能超过40字节");
            // Unlike its neighbours, this message expects a position number, e.g. formatting with
            // 3 gives a message that names the 3rd exact-negative keyword.
            ErrorsAdd(1010040, "第{0}个精确否定关键词格式错误");
            ErrorsAdd(1010041, "精确否定关键词与当前系统中的关键词重复");
            ErrorsAdd(1010042, "精确否定关键词直接字面重复");
            ErrorsAdd(1010043, "精确否定关键词数目超过最大值");
            ErrorsAdd(1010044, "精确否定关键词与否定关键词重复");
            ErrorsAdd(1010045, "精确否定关键词与否定关键词加起来数目超过最大值");
            ErrorsAdd(1010046, "以下关键词已购买，不可同时设置为否定关键词！");
            ErrorsAdd(1010048, "您填写的推广组否定关键词和该计划否定关键词重复，无需重复添加，请删除！");

            //创意错误码
            ErrorsAdd(1015001, "创意正在审核中，不能进行修改");
            // Creative codes are mostly 1015xxx, but 1018001, 1019005 and 1019006 are registered
            // in the middle of that run. Insertion order has no effect on lookup, which is by key
            // only.
            ErrorsAdd(1015002, "该创意在审核中，无法修改");
            ErrorsAdd(1015003, "一个推广组下最多添加50套创意，不能再继续");
            ErrorsAdd(1015004, "创建创意时参数错误");
            ErrorsAdd(1015005, "创意标题为空");
            ErrorsAdd(1015006, "创意描述为空");
            ErrorsAdd(1015007, "创意显示URL为空");
            ErrorsAdd(1015008, "创意访问URL为空");
            ErrorsAdd(1015009, "创意显示URL长度需要在9-1024字节之间");
            ErrorsAdd(1015010, "创意显示URL不合规范");
            ErrorsAdd(1015011, "创意显示URL与主域名不一致");
            ErrorsAdd(1015012, "创意访问URL长度需要在9-1024字节之间");
            ErrorsAdd(1015013, "创意访问URL不合规范");
            ErrorsAdd(1015014, "创意访问URL与主域名不一致");
            ErrorsAdd(1015015, "创意同组内已有创意重复");
            ErrorsAdd(1015016, "创意没有进行任何修改");
            ErrorsAdd(1015017, "创意修改参数错误");
            ErrorsAdd(1015018, "创意与组内修改待审核的创意重复");
            ErrorsAdd(1015019, "查询的创意超过5万条，请分批查询");
            ErrorsAdd(1015021, "标题含有非法字符");
            ErrorsAdd(1015022, "标题长度范围需要在9-80字节之间");
            // These texts contain unescaped curly braces. Passing them through string.Format would
            // throw FormatException, so they have to be shown unformatted.
            ErrorsAdd(1015023, "存在嵌套的{}");
            ErrorsAdd(1015024, "存在非法的{或}");
            ErrorsAdd(1015025, "标题触犯黑名单");
            ErrorsAdd(1015026, "标题触犯注册商标");
            ErrorsAdd(1015027, "标题触犯品牌词");
            ErrorsAdd(1015028, "没有填写描述1");
            ErrorsAdd(1015029, "描述1包含非法字符");
            ErrorsAdd(1015030, "描述1长度范围需要在9-80字节之间");
            ErrorsAdd(1015031, "描述1存在嵌套的{}");
            ErrorsAdd(1015032, "描述1存在非法的{或}");
            ErrorsAdd(1015033, "描述1触犯黑名单");
            ErrorsAdd(1015034, "描述1触犯注册商标");
            ErrorsAdd(1015035, "描述1触犯品牌词");
            ErrorsAdd(1015036, "描述2包含非法字符");
            ErrorsAdd(1015037, "描述2长度范围需要在9-80字节之间");
            ErrorsAdd(1015038, "描述2存在嵌套的{}");
            ErrorsAdd(1015039, "描述2存在非法的{或}");
            ErrorsAdd(1015040, "描述2触犯黑名单");
            ErrorsAdd(1015041, "描述2触犯注册商标");
            ErrorsAdd(1015042, "描述2触犯品牌词");
            ErrorsAdd(1015043, "未填写默认关键词");
            ErrorsAdd(1015044, "默认关键词有特殊字符");
            ErrorsAdd(1015045, "默认关键词长度不能超过40字节");
            ErrorsAdd(1015046, "默认关键词格式错");
            ErrorsAdd(1015047, "默认关键词触犯黑名单");
            ErrorsAdd(1015048, "默认关键词触犯注册商标");
            ErrorsAdd(1015049, "默认关键词触犯品牌词");
            ErrorsAdd(1015050, "显示URL为空");
            ErrorsAdd(1015051, "显示URL存在非法字符");
            ErrorsAdd(1015052, "显示URL长度需要在9-1024字节之间");
            ErrorsAdd(1015053, "显示URL不是有效的URL");
            ErrorsAdd(1015054, "显示URL主域名与注册推广主域名不一致");
            ErrorsAdd(1015055, "访问URL为空");
            ErrorsAdd(1015056, "访问URL包含非法字符");
            ErrorsAdd(1015057, "访问URL长度需要在9-1024字节之间");
            ErrorsAdd(1015058, "访问URL无效");
            ErrorsAdd(1015059, "访问URL主域名与注册推广主域名不一致");
            ErrorsAdd(1015060, "同组下创意数超过50个");
            ErrorsAdd(1015061, "与已经存在的创意重复");
            ErrorsAdd(1015062, "本次新增创意重复");
            ErrorsAdd(1015063, "标题和默认关键词触犯黑名单");
            ErrorsAdd(1015064, "标题和默认关键词触犯商标");
            ErrorsAdd(1015065, "标题和默认关键词触犯品牌词");
            ErrorsAdd(1015066, "描述1和默认关键词触犯黑名单");
            ErrorsAdd(1015067, "描述1和默认关键词触犯商标");
            ErrorsAdd(1015068, "描述1和默认关键词触犯品牌词");
            ErrorsAdd(1015069, "描述2和默认关键词触犯黑名单");
            ErrorsAdd(1015070, "描述2和默认关键词触犯商标");
            ErrorsAdd(1015071, "描述2和默认关键词触犯品牌词");
            ErrorsAdd(1015072, "是否获取未生效值出错");
            ErrorsAdd(1015073, "未填写标题");
            ErrorsAdd(1018001, "创意没有更新的属性");
            ErrorsAdd(1015083, "创意移动显示URL超出36字节");
            ErrorsAdd(1015084, "创意移动显示URL不符合要求");
            ErrorsAdd(1015085, "创意移动显示URL与注册推广的URL的主域名不一致");
            ErrorsAdd(1015086, "创意移动显示URL出现特殊字符");
            ErrorsAdd(1015087, "创意移动访问URL超过1024字节");
            ErrorsAdd(1015088, "创意移动访问URL不符合要求");
            ErrorsAdd(1015089, "创意移动访问URL与注册推广的URL的主域名不一致");
            ErrorsAdd(1015090, "创意移动访问URL出现特殊字符");
            ErrorsAdd(1015099, "创意移动显示URL出现汉字");
            ErrorsAdd(1019005, "创意移动显示url为空");
            ErrorsAdd(1019006, "创意移动访问url为空");
            ErrorsAdd(1015130, "创意标题不可填写电话号码");
            ErrorsAdd(1015131, "创意描述第一行不可填写电话号码");
            ErrorsAdd(1015132, "创意描述第二行中不可填写电话号码");

            //关键词错误码
            ErrorsAdd(1020002, "未填写关键词");
            // Keyword codes are 1020xxx plus 1023001, which is registered among them. The range
            // 1020016–1020017 and several others in it are not registered.
            ErrorsAdd(1020003, "关键词有特殊字符");
            ErrorsAdd(1020004, "关键词长度不能超过40字节");
            ErrorsAdd(1020005, "关键词格式错误");
            ErrorsAdd(1020006, "关键词与该组已有的关键词重复");
            ErrorsAdd(1020007, "同组同一次添加的关键词重复");
            ErrorsAdd(1020008, "关键词匹配方式为空");
            ErrorsAdd(1020009, "关键词匹配方式无效");
            ErrorsAdd(1020010, "出价不是数字");
            ErrorsAdd(1020011, "出价有误");
            ErrorsAdd(1020012, "出价存在非法字符");
            ErrorsAdd(1020013, "关键词访问URL长度需要在9-1024字节之间");
            ErrorsAdd(1020014, "关键词访问URL无效");
            ErrorsAdd(1020015, "关键词访问URL主域名与注册推广主域不一致");
            ErrorsAdd(1020018, "同组关键词超过5000");
            ErrorsAdd(1020019, "关键词触犯黑名单");
            ErrorsAdd(1020020, "关键词触犯注册商标");
            ErrorsAdd(1020021, "关键词触犯品牌词");
            ErrorsAdd(1020022, "请求获得是否未生效关键词参数取值非法");
            ErrorsAdd(1020023, "审核中状态的关键词不能修改");
            ErrorsAdd(1020024, "关键词访问URL待审核");
            ErrorsAdd(1020025, "创建关键词时参数错误");
            ErrorsAdd(1020026, "创建关键词时未设置组出价");
            ErrorsAdd(1020027, "按ID未找到关键词");
            ErrorsAdd(1020028, "未设置关键词出价");
            ErrorsAdd(1020029, "无效的关键词访问URL");
            ErrorsAdd(1020030, "关键词访问URL和推广主域名不一致");
            ErrorsAdd(1020031, "关键词访问URL长度需要在9-1024字节之间");
            ErrorsAdd(1020033, "关键词转以后目标组词数将超过上限");
            ErrorsAdd(1020034, "审核中的关键词不能转移");
            ErrorsAdd(1020035, "以下关键词相同，不可转移到同一个推广组下：");
            ErrorsAdd(1020036, "以下关键词与目标组的关键词重复:");
            ErrorsAdd(1020037, "以下关键词在目标计划或目标组中已设置为否定/精确否定关键词：");
            ErrorsAdd(1020038, "键词命中否定关键词");
            ErrorsAdd(1020043, "关键词已被冻结 ，需要先调整出价到正常起价以上以上，才能修改访问url");
            ErrorsAdd(1020044, "关键词已被冻结 ，需要先调整出价到正常起价以上以上，才能修改匹配方式");
            ErrorsAdd(1023001, "关键词状态没有生成");
            ErrorsAdd(1020058, "关键词移动访问URL存在非法字符");
            ErrorsAdd(1020059, "关键词移动访问URL超过1024字节");
            ErrorsAdd(1020060, "关键词移动访问URL不符合要求");
            ErrorsAdd(1020061, "关键词移动访问URL与注册推广的URL的主域名不一致");
            ErrorsAdd(1020062, "请填写正确的匹配模式，精确匹配、广泛匹配、短语（精确包含）、短语（同义包含）、短语（核心包含）");

            //皇冠通用词错误码
            ErrorsAdd(1039001, "皇冠通用词id不存在");
            // Row/column-empty text appears twice, under 1039011 and 1039042, as two separate
            // keys.
            ErrorsAdd(1039005, "皇冠通用词待审核");
            ErrorsAdd(1039006, "皇冠通用词影子待审核");
            ErrorsAdd(1039007, "查询的皇冠通用词超过5万条，请按计划或组分批查询");
            ErrorsAdd(1039008, "皇冠通用词设备类型错误");
            ErrorsAdd(1039009, "皇冠通用词暂停类型错误");
            ErrorsAdd(1039010, "每一个推广组下最多添加一个计算机皇冠通用词和一个移动皇冠通用词");
            ErrorsAdd(1039011, "皇冠通用词行列信息为空");
            ErrorsAdd(1039012, "皇冠通用词只能是{0}行");
            ErrorsAdd(1039013, "皇冠通用词必须上传图片");
            ErrorsAdd(1039015, "文字链不能为空，请填写。");
            ErrorsAdd(1039016, "皇冠通用词文字链存在非法字符");
            ErrorsAdd(1039017, "皇冠通用词文字链长度必须在1~44个字节之间，请修改。");
            ErrorsAdd(1039018, "皇冠通用词标题不能为空，请填写。");
            ErrorsAdd(1039019, "皇冠通用词标题存在非法字符");
            ErrorsAdd(1039020, "皇冠通用词标题的字节数必须在4~8字节之间，请修改。");
            ErrorsAdd(1039021, "请将文字链的访问URL补充完整。");
            ErrorsAdd(1039022, "皇冠通用词文字链的访问URL长度需要在9-1024字节之间");
            ErrorsAdd(1039023, "皇冠通用词文字链的访问URL存在非法字符");
            ErrorsAdd(1039024, "皇冠通用词文字链的访问URL不符合规范");
            ErrorsAdd(1039025, "请将皇冠通用词图片访问URL补充完整");
            ErrorsAdd(1039026, "皇冠通用词图片访问URL长度需要在9-1024字节之间");
            ErrorsAdd(1039027, "皇冠通用词图片访问URL存在非法字符");
            ErrorsAdd(1039028, "皇冠通用词图片访问URL不符合规范");
            // This template has two placeholders, e.g. string.Format(GetErrorMessage(1039029), 8,
            // 20) yields a range of 8~20 bytes in the text.
            ErrorsAdd(1039029, "计算机皇冠通用词每行的文字字节数之和不在{0}~{1}个之间(包括标题)，请修改。");
            ErrorsAdd(1039030, "URL的主域名与推广主域名不一致，请修改。");
            ErrorsAdd(1039031, "请将皇冠通用词文字链的访问URL补充完整。");
            ErrorsAdd(1039033, "每行不能跳跃填充，请将如下位置补充完整。");
            ErrorsAdd(1039034, "填写了文字链但没有填写访问url。");
            ErrorsAdd(1039035, "图片的访问URL主域名与推广主域名不一致，请修改");
            ErrorsAdd(1039036, "皇冠通用词文字链存在重复。");
            ErrorsAdd(1039037, "行名称出现重复，请修改。");
            ErrorsAdd(1039038, "页签名不能为空，请填写。");
            ErrorsAdd(1039039, "页签名不能有重复，请修改。");
            ErrorsAdd(1039040, "页签名不能少于4个字节，请修改。");
            ErrorsAdd(1039041, "页签名存在非法字符。");
            ErrorsAdd(1039042, "皇冠通用词行列信息为空");

            //报告错误码
            ErrorsAdd(1025000, "报告错误");
            // Report codes start at 1025000 itself and run to 1025020, with 1028001 added for a
            // busy report system.
            ErrorsAdd(1025001, "报告类型错误");
            ErrorsAdd(1025002, "报告统计范围有错");
            ErrorsAdd(1025003, "报告统计时间单位有错");
            ErrorsAdd(1025004, "报告绩效数据为空");
            ErrorsAdd(1025005, "报告绩效数据有错");
            ErrorsAdd(1025006, "报告运行时异常");
            ErrorsAdd(1025007, "报告类型跟报告统计范围不匹配");
            ErrorsAdd(1025008, "查询报告的ReportID无效");
            ErrorsAdd(1025009, "查询报告没有数据");
            ErrorsAdd(1025010, "报告还未生成");
            ErrorsAdd(1025011, "报告的统计范围Id有错");
            ErrorsAdd(1025012, "报告统计开始时间超过一年前");
            ErrorsAdd(1025013, "报告统计开始时间晚于结束时间");
            ErrorsAdd(1025014, "报告统计结束时间晚于昨天");
            ErrorsAdd(1025015, "报告统计开始时间为空");
            ErrorsAdd(1025016, "报告统计结束时间为空");
            ErrorsAdd(1025017, "报告设备类型错误");
            ErrorsAdd(1025018, "报告老数据只提供全部查询");
            ErrorsAdd(1025019, "搜索词报告最多只提供最近30天的数据");
            ErrorsAdd(1025020, "查询报告数据准备中");
            ErrorsAdd(1028001, "报表系统忙，请稍后再试");

            //报告客户端本地错误码
            ErrorsAdd(2025001, "下载统计报告错误");
            ErrorsAdd(2025002, "对不起,报告数据解压失败");
            ErrorsAdd(2025003, "下载统计报告网络异常，请重试");

            //屏蔽IP错误码
            ErrorsAdd(2080001, "输入的IP与历史成功提交的IP重复**IP");
            // The ** markers in these texts are returned unchanged, since no substitution happens
            // in this class.
            ErrorsAdd(2080002, "您输入**的IP地址格式不符合要求，请修改");
            ErrorsAdd(2080003, "您输入的IP地址重复");
            ErrorsAdd(2080004, "您最多可输入20个");
            ErrorsAdd(2080005, "对不起，您操作的对象已经不存在。");
            ErrorsAdd(2080006, "后两段为*的IP地址不得超过3个");
            ErrorsAdd(2080007, "最多允许添加200个IP和IP段，已超出上限，请修改。");
            ErrorsAdd(2080008, "最多允许设置50个最后一段为*的IP，已超出上限，请修改。");

            //管家（v3.0）版本上线补充的错误码
            ErrorsAdd(27, "用户登录失败,需要重新登录");
            ErrorsAdd(28, "当前旭日管家版本已失效，需要升级到最新版");
            ErrorsAdd(29, "批量操作失败，数据量超过100");
            ErrorsAdd(30, "用户账户状态无效，请联系星河客服");
        }

        /// <summary>
        /// 根据异常code得到对应错误信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static String GetErrorMessage(long code)
        {
            // ContainsKey guards the indexer, which would throw KeyNotFoundException for an
            // unknown code.
            if (Errors.ContainsKey(code))
            {
                return Errors[code];
            }
            // Unknown codes still produce a message rather than an exception, e.g. code 99 returns
            // "异常错误:99" and code 0 returns "异常错误:0".
            return "异常错误:" + code;
        }
    }
}
