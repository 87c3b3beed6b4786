namespace RENNOTIA.Model.MelrorixEnum
{
    /// <summary>
    /// Device of a material, as the API and the download files send it: 1 PC, 2 mobile.
    /// </summary>
    public enum DeviceType
    {
        ALL = 0,
        BOTH = 0,
        MobileAndPc = 0,
        PCPhone = 0,
        Computer = 1,
        FFT_PC = 1,
        PC = 1,
        PC_DEVICE = 1,
        Pc = 1,
        WEB = 1,
        pc = 1,
        MB = 2,
        MOBILE = 2,
        MOBILE_TYPE = 2,
        Mobile = 2,
        MobileDevice = 2,
        MobileLite = 2,
        Movile = 2,
        Phone = 2,
        WIRELESS = 2,
        mobile = 2,
        CPC = 1,
        移动设备 = 2,
        计算机 = 1,
        移动端 = 2,
        Cloud = 7,
        移动 = 2,
        电脑 = 1,
        全部 = 0,
        APP = 11,
        BasicMaterial = 12,
        SuperCrown = 13
    }

    /// <summary>
    /// The names that the filter lists offer for a stored status carry its code (groups US_/Group_ 21-23,
    /// keywords KS_ and ideas IS_/Idea_ 31-37, whose text is AppSetting's Status{code}String); names whose
    /// guessed number fell on such a code without standing for it sit beyond them (99 on).
    /// </summary>
    public enum StatusAll
    {
        NORMAL = 0,
        Normal = 0,
        Qualified = 1,
        Start = 2,
        SystemPause = 3,
        待审核 = 4,
        有效 = 5,
        ADUNITPAUSE = 6,
        AuditPass = 7,
        DELETED = 8,
        ExamineFailed = 9,
        Failure = 10,
        ISNORMAL = 99,
        Idea_Changed = 37,
        Idea_Delete = 36,
        InAudit = 100,
        Passed = 101,
        Pause = 16,
        ST_NORMAL = 17,
        ST_REJECT = 18,
        ST_REVIEW = 19,
        Unaudit = 20,
        WaitingForReview = 102,
        dracut = 103,
        ready = 104,
        reject = 24,
        AggregatorAuditFailure = 25,
        Audit_failed_InputStyle = 26,
        CrownAccepted = 27,
        CrownWaitingAccept = 28,
        Group_Create = 22,
        Group_Delete = 23,
        Group_Normal = 21,
        IS_Normal = 35,
        IS_Pause = 31,
        Idea_Create = 34,
        Idea_Err = 32,
        Idea_Normal = 35,
        FailedAudit = 105,
        Normal_InputStyle = 38,
        一审中 = 39,
        一审失败 = 40,
        一审通过 = 41,
        AUDIT_NOT_PASS = 42,
        IS_Audit = 37,
        IS_Hold = 36,
        IS_Suspend = 33,
        KS_Hold = 36,
        KS_New = 37,
        KS_Normal = 35,
        KS_Pause = 31,
        KS_Refuse = 32,
        KS_Stop = 33,
        KS_Untreat = 34,
        Page = 53,
        SeeSuggestion = 54,
        US_Normal = 21,
        US_Pause = 22,
        US_Suspend = 23,
        审核中 = 58,
        AuditFail = 59,
        Available = 60,
        CheckUnpass = 61,
        Checking = 62,
        Draft = 63,
        Enabled_Eligible_Limited = 64,
        Expire = 65,
        ExtraideaNotExist = 66,
        FROZEN = 67,
        FansrulePriceApproved = 68,
        Group_Enabled_Eligible = 69,
        IN_AUDITING = 70,
        IdeaAuditFail = 71,
        Ignore = 72,
        NOPUSH = 73,
        News = 74,
        NotNeedAudit = 75,
        PauseBySystem = 76,
        Pending = 77,
        PendingAudit = 78,
        PlanPauseBySystem = 79,
        Removed = 80,
        SOHU_ONLINE_NO_PAYMENT = 81,
        Show = 82,
        Standby = 83,
        StatusNot = 84,
        SuperCrownWaitingAccept = 85,
        True = 86,
        UPDATE_SUCCESS = 87,
        UnknownStatus = 88,
        下线 = 89,
        子状态未知_体检未审核 = 90,
        审核中长时间无修改 = 91,
        推广 = 92,
        推广中 = 93,
        新建 = 94,
        暂停 = 95
    }

    public enum UUIDGeneratorType
    {
        IDEA = 0,
        Idea = 0,
        SuperCrownIdea = 1,
        SuperCrownidea = 1,
        Plan = 2,
        Group = 3,
        InputStyle = 4,
        CrownCommonKey = 5,
        ExtraIdea = 6,
        Extraidea = 6,
        KEYWORD = 7,
        KeyWord = 7,
        Keyword = 7,
        ReportDay = 8,
        SuperCrownKeyword = 9,
        SuperCrownkeyword = 9,
        Account = 10,
        CrownCandidate = 11,
        CrownCommonKeyExtraideauuid = CrownCommonKey,
        CrownCommonKeyword = CrownCommonKey,
        IdeaShadow = 14,
        // The input style and its bind under other names: one pool each.
        Input = 4,
        InputBind = 24,
        Crown = CrownList,
        ExtraShadowIdea = 18,
        ExtraideaUUID = 19,
        HighlightTopic = 20,
        COMMONKEY = CrownCommonKey,
        CpcSuperCrownKeyword = SuperCrownKeyword,
        CrownList = 23,
        InputStyleBind = 24,
        inputStyleBind = 24,
        推广组Uuid_groupuuid = 25,
        金属冠顶 = 26,
        Campaign = 27,
        MaterialStyleGrp = 28,
        PAC = 29,
        PromotionGroup = 30,
        StyleBind = 24,
        后期材料款式组成 = 32
    }

    public enum AdvancedEditMaterialType
    {
        Keyword = 0,
        CrownCommonKey = 1,
        Idea = 2,
        idea = 2,
        PCCrownList = 3,
        SuperCrownidea = 4,
        Supercrownidea = 4,
        Extraidea = 5,
        extraidea = 5,
        MobileSuperCrownIdea = 6,
        MobileSuperCrownidea = 6,
        MobileSupercrownidea = 6,
        MobileCrownList = 7,
        Kwd = Keyword,
        MobileCrownCommonKeyword = CrownCommonKey,
        PCCrownCommonKeyword = 10,
        NONE = 11,
        Plan = 12,
        CrownIdea = MobileCrownList,
        MBigpic = 14,
        PicSet = 15,
        SubchainCompose = 16,
        SuperCrown = MobileCrownList,
        图文 = 18,
        宣传头像 = 19,
        超链接 = SuperCrownidea,
        Group = 21,
        MobileCrownCommonKey = CrownCommonKey,
        PCSupercrownidea = SuperCrownidea,
        Keywords = Keyword,
        PCCrownCommonKey = PCCrownCommonKeyword,
        TYPE_ADD_GROUPS = 26,
        TYPE_ADD_PLANS = 27,
        TYPE_NEW_IDEAS = 28,
        TYPE_NEW_KEYWORDS = 29
    }

    public enum MaterialType
    {
        PicSet = 0,
        BIGIMAGE = 1,
        BigImage = 1,
        bigImage = 1,
        bigimage = 1,
        PicText = 2,
        pictext = 2,
        SingleImage = 3,
        singleImage = 3,
        SubchainGroupShort = 4,
        ListComponent = 5,
        SubchainSingleLong = 6,
        SubchainSingleShort = 7,
        // the mobile crown common key: the crown common key DAL counts its group binds under 20
        CommonKey = 20,
        LinkChainDirectionGroup = SubchainGroupShort,
        LinkChainDirectionNormal = SubchainSingleShort,
        LinkChainModeGroup = SubchainGroupLong,
        LinkChainModeNormal = SubchainSingleLong,
        SubchainGroupLong = 13,
        Idea = 14,
        ShortSubchain = SubchainGroupShort,
        图文 = PicText,
        KeyWord = 17,
        Keyword = 17,
        LongSubchain = SubchainSingleLong,
        长子链 = 19,
        CrownCommonKeyPc = CrownCommonKey,
        CrownList = 21,
        CrownListPc = 22,
        ExtraIdea = 23,
        Extraidea = 23,
        Image = 24,
        Link = 25,
        MaterialStyle = 26,
        MbCommonEntrance = 27,
        MixSubchain = SubchainGroupLong,
        Picture = 29,
        Push = 30,
        SuperCrownideaMobile = 31,
        SuperCrownideaPc = 32,
        SuperCrownKeywordMobile = 33,
        SuperCrownkeywordMobile = 33,
        SuperCrownKeywordPc = 34,
        SuperCrownkeywordPc = 34,
        Tips = 35,
        // the crown-list repository reads the mobile list's style groups (written as CrownListMobile) under this name
        After = CrownListMobile,
        BusinessModal = 37,
        CalendarModal = 38,
        CommonKeyPC = CrownCommonKey,
        CommonModal = 40,
        CommunityConsultationModal = 41,
        CrownCommonKeyMobile = CommonKey,
        CrownListMobile = 43,
        JiDongList = 44,
        MobileSuperCrownIdea = 45,
        NormalModal = 46,
        OtherModal = 47,
        PictureModal = 48,
        PLAN = 49,
        Plan = 49,
        Short = 50,
        ShortWord = 51,
        SingleSubchain = SubchainSingleShort,
        StagingModal = 53,
        Subchain_Double = 54,
        Subchain_Long = 55,
        SuperCrownIdea = 56,
        TextLink = 57,
        Word = 58,
        word = 58,
        单图 = SingleImage,
        大图创意 = 60,
        子链 = 61,
        移动皇冠列表组件 = 62,
        AdtbkVideoLinkMaterialStyle = 63,
        AdtbkVideoMaterialStyle = 64,
        BannerLinkMaterialStyle = 65,
        BannerMaterialStyle = 66,
        BeiZhu = 67,
        BigImages = 68,
        BigPic = 69,
        CrownCommonKey = 70,
        GROUPLONGCHAIN = SubchainGroupLong,
        GROUPSHORTCHAIN = SubchainGroupShort,
        ImageMaterialStyle = 73,
        InsuranceSublink = 74,
        Long = 75,
        MOBILE_CROWN_COMMON_KEYWORD = CommonKey,
        MobilePic = 77,
        MobileSublink = 78,
        NeirongyeMaterialStyle = 79,
        OrdinaryImageMaterialStyle = 80,
        PcInsertMaterialStyle = 81,
        PicLink = 82,
        PicTextLink = 83,
        PictureCollection = PicSet,
        PictureText = PicText,
        RaMaterialStyle = 86,
        RpMaterialStyle = 87,
        SINGLELONGCHAIN = SubchainSingleLong,
        SINGLESHORTCHAIN = SubchainSingleShort,
        SignalImage = SingleImage,
        SingleImg = SingleImage,
        Style_BranchLightWordChain_PC = 92,
        Style_MultiBranchLightWordChain_PC = 93,
        SubchainLinkGroup = 94,
        SubchainLinkSingle = 95,
        Subchain_3_Txt = 96,
        Subchain_HYZT = 97,
        TabPlan = 98,
        TaobaoSublink = 99,
        TextOnSpecial = 100,
        TextSublink = 101,
        WapInsertMaterialStyle = 102,
        YanzhiMaterialStyle = 103,
        imgSet = PicSet,
        imgText = PicText,
        marketingCard = 106,
        mediaReview = 107,
        mobileVedio = 108,
        subchain = 109,
        关键词 = 110,
        创意 = 111,
        单品推广 = SubchainSingleShort,
        单品推广单品长标题 = SubchainSingleLong,
        单图创意 = SingleImage,
        单图片 = SingleImage,
        图文创意 = PicText,
        图文汇通短版 = SubchainGroupShort,
        图文汇通长版 = SubchainGroupLong,
        图文集 = PicSet,
        图片集 = PicSet,
        大图片 = BigImage,
        宝贝推广 = SubchainGroupShort,
        宝贝推广宝贝长标题 = SubchainGroupLong,
        手机皇冠关键词 = CommonKey,
        手机皇冠词包 = CrownListMobile,
        手机超级皇冠关键词 = 126,
        扩展想法 = 127,
        拓展关键词PC = 128,
        拓展关键词无线 = 129,
        拓展创意PC = 130,
        拓展创意无线 = 131,
        推广组 = 132,
        搜索推广创意 = 133,
        搜索推广创意关键词 = 134,
        搜索推广创意扩展创意 = 135,
        文字链 = 136,
        独立图片 = SubchainSingleShort,
        百度图文通长版 = SubchainSingleLong,
        皇冠关键词 = 139,
        皇冠词包 = 140,
        短子链 = 141,
        短子链_不定 = 142,
        移动皇冠通用词 = 143,
        精选列表 = 144,
        精选列表手机 = 145,
        精选推广关键词 = 146,
        精选推广关键词手机 = 147,
        组图创意 = PicSet,
        网盟网址通 = 149,
        计划 = 150,
        超级皇冠关键词 = 151,
        超级皇冠创意语言 = 152,
        超级皇冠创意语言手机 = 153,
        长子链_不定 = 154,
        // the crown-keyword repository reads the mobile keyword's style groups (written as CrownCommonKeyMobile) under this name
        附加素材Friend = CrownCommonKeyMobile
    }

    public enum MaterialStyleGrpLevel
    {
        Account = 0,
        account = 0,
        Group = 1,
        group = 1,
        Plan = 2,
        AdGroup = 3,
        Adgroup = 3,
        Material = 4,
        Single = 5,
        icon = 6,
        二级分类设置 = 7,
        组级 = 8,
        计划级 = 9,
        Campaign = 10,
        GRP = 11,
        HasCampaginHasUnit = 12,
        LGRP1 = 13,
        Layer3 = 14,
        Unit = 15,
        models = 16,
        设置特征 = 17,
        AdPlan = 18,
        ChannelLevel = 19,
        Container = 20,
        GetEnumDescription = 21,
        Keyword = 22,
        LGRP3 = 23,
        No = 24,
        Special = 25,
        一级 = 26,
        用户设置 = 27,
        组 = 28
    }

    public enum TransferState
    {
        // A new transfer (the field's default) waits; the states a transfer passes through come
        // before Error, and Error and the states after it end it (TransferItemControl tests >= Error).
        WAITING = 0,
        Waiting = 0,
        Queuing = 1,
        Begin = 2,
        Running = 3,
        Transfering = 4,
        Working = 5,
        Doing = 6,
        PROCESSING = 7,
        正在进行 = 8,
        下载中 = 9,
        Pause = 10,
        Error = 11,
        Failed = 12,
        FAIL = 13,
        下载失败 = 14,
        下载派发失败 = 15,
        DOWNLOADED = 16,
        Transfered = 17,
        下载完成 = 18,
        已经暂停 = 19,
        已经结束 = 20,
        Finished = 21,
        Completed = 22,
        Stop = 23,
        SUCCESS = 24,
        Success = 24
    }

    public enum MyRole
    {
        // Names of one role share its value (the two copies of MyAuthHeader, MyMainForm.GenerateTokens,
        // the account link, the two login screens (an account's own login: MelrorixService/Person) and the ribbon's agent-only 推广助手); the other numbers are guesses.
        Platform = 1,
        Agent = 1,
        ROLE_AGENT = 1,
        代理商账户 = 1,
        CommonUser = 1,
        AgentUser = 1,
        AgentCS = 2,
        客户服务 = 2,
        ROLE_USER = 3,
        User = 3,
        客户 = 3,
        Adv = 3,
        PopulizeUser = 3,
        MelrorixService = 3,
        Person = 3,
        AdminCS = 4,
        代理商企业管理员 = 4,
        AccountManager = 5,
        客户经理 = 5,
        AccountManagerCS = 6,
        销售支持 = 6,
        Advanced = 8,
        Department = 8,
        UserFlow = 8,
        PlatformAdmin = 9,
        Professional = 9,
        Admin = 9,
        Agency = 19,
        Customer = 22,
        MelrorixManager = 24,
        Mobile_Platform = 24,
        MelrorixUser = 26,
        Mobile_Professional = 26,
        OperatingAgent = 29,
        ROLE_ADMIN = 32,
        ROLE_AGENT_USER_QUERY = 33,
        ROLE_MOBILE_USER = 34,
        ROLE_SYSTEM = 35,
        Sys = 36
    }

    public enum UploadStep
    {
        Check = 0,
        Step3 = 1,
        UploadSelect = 2,
        S2_选择计划 = 3,
        S3_显示检查结果 = 4,
        Select = 5,
        S4_显示上传结果 = 6,
        Step2 = 7,
        Step4 = 8,
        SelectAccount = 9,
        Step1 = 10,
        Step5 = 11,
        SelectPlan = 12,
        Complete = UploadSelect,
        EndUpload = 14,
        上传 = 15,
        成功 = 16
    }

    public enum SearchConType
    {
        ChildDelete = 0,
        ChildModifyAndYes = 1,
        ChildUpload = 2,
        childModifyAndNotYer = 3,
        isNotFormalData = 4,
        notAudit_Audit = 5,
        notAudit_NoAudit = 6,
        ExtraideaPauseData = 7,
        notAuditData = 8,
        notAudit_NotThrough = 9,
        KeywordPauseData = 10,
        KeywordRepeat = 11,
        keyword = 12,
        全部物料 = 13,
        定制查询 = 14,
        All = 15,
        Config = 16,
        GroupHaveIdeaNoKeyword = 17,
        GroupHaveKeywordNoIdea = 18,
        GroupNoIdeaNoKeyword = 19,
        GroupNoKeyword = 20,
        IdeaDes = 21,
        IdeaEmetyPlan = 22,
        KeywordDontHaveLanding = 23,
        KeywordGroupRepeat = 24,
        KeywordPlanRepeat = 25,
        isNotPassDataa = 26,
        notAdit_NotThrough = 27,
        AccountHaveIdeaNoKeyword = 28,
        AuditNotThroughData = 29,
        AuditingData = 30,
        BaoBiaoAll = 31,
        ExistRepeatWordData = 32,
        ExtraideaPause = 33,
        ExtraideaTransfering = 34,
        ExtraideaUpload = 35,
        ExtraideaUploading = 36,
        ExtraideaWork = 37,
        ExtraideaWorkAdd = 38,
        ExtraideaWorkDelete = 39,
        ExtraideaWorkUpdate = 40,
        ExtraidearFail = 41,
        FindRepeatKeyword = 42,
        GroupPause = 43,
        GroupPauseData = 44,
        GroupTransfering = 45,
        GroupUploadSuccess = 46,
        GroupWork = 47,
        GroupWorkAdd = 48,
        GroupWorkDelete = 49,
        GroupWorkUpdate = 50,
        IdeaEmetyGroup = 51,
        IdeaKeywodEmetyGroup = 52,
        IdeaPause = 53,
        IdeaPauseData = 54,
        IdeaSeeVersion = 55,
        IdeaTransfering = 56,
        IdeaUpload = 57,
        IdeaUploadFaild = 58,
        IdeaUploading = 59,
        IdeaWork = 60,
        IdeaWorkAdd = 61,
        IdeaWorkDelete = 62,
        IdeaWorkUpdate = 63,
        InputStylePauseData = 64,
        KeywordAuditFail = 65,
        KeywordEmetyGroup = 66,
        KeywordPause = 67,
        KeywordTransfering = 68,
        KeywordUploaded = 69,
        KeywordUploading = 70,
        KeywordWork = 71,
        KeywordWorkAdd = 72,
        KeywordWorkDelete = 73,
        KeywordWorkUpdate = 74,
        MobileSuperCrownIdeaPause = 75,
        MobileSuperCrownIdeaPauseSucess = 76,
        MobileSuperCrownIdeaTransfer = 77,
        MobileSuperCrownIdeaUploadSucess = 78,
        MobileSuperCrownIdeaUploading = 79,
        MobileSuperCrownIdeaWork = 80,
        MobileSuperCrownIdeaWorkAdd = 81,
        MobileSuperCrownIdeaWorkDelete = 82,
        MobileSuperCrownIdeaWorkUpdate = 83,
        MobileSuperCrownKeywordPause = 84,
        MobileSuperCrownKeywordPauseSucess = 85,
        MobileSuperCrownKeywordTransfer = 86,
        MobileSuperCrownKeywordUploadSucess = 87,
        MobileSuperCrownKeywordUploading = 88,
        MobileSuperCrownKeywordWork = 89,
        MobileSuperCrownKeywordWorkAdd = 90,
        MobileSuperCrownKeywordWorkDelete = 91,
        MobileSuperCrownKeywordWorkUpdate = 92,
        NewIdeaByPreview = 93,
        OutBusinessData = 94,
        PCCrownCommonKeyFails = 95,
        PCCrownCommonKeyPause = 96,
        PCCrownCommonKeyTransfering = 97,
        PCCrownCommonKeyUploaded = 98,
        PCCrownCommonKeyUploading = 99,
        PCCrownCommonKeyWork = 100,
        PCCrownCommonKeyWorkAdd = 101,
        PCCrownCommonKeyWorkDelete = 102,
        PCCrownCommonKeyWorkUpdate = 103,
        PCCrownListFails = 104,
        PCCrownListPause = 105,
        PCCrownListTransfering = 106,
        PCCrownListUploaded = 107,
        PCCrownListUploading = 108,
        PCCrownListWork = 109,
        PCCrownListWorkAdd = 110,
        PCCrownListWorkDelete = 111,
        PCCrownListWorkUpdate = 112,
        PlanNoGroup = 113,
        PlanPause = 114,
        PlanPauseData = 115,
        PlanTransfering = 116,
        PlanUploadSucess = 117,
        PlanWork = 118,
        PlanWorkAdd = 119,
        PlanWorkDelete = 120,
        PlanWorkUpdate = 121,
        PreView = 122,
        PreViewOnLine = 123,
        RemoveOnekey = 124,
        SearchCondition_ALL = 125,
        StyleBind = 126,
        StyleBindAdd = 127,
        StyleBindDelete = 128,
        StyleBindUpdate = 129,
        StyleBindUploading = 130,
        StyleInfo = 131,
        StyleInfoAdd = 132,
        StyleInfoDelete = 133,
        StyleInfoTransfering = 134,
        StyleInfoUpdate = 135,
        StyleUploadFaild = 136,
        StyleUploaded = 137,
        StyleUploading = 138,
        SuperCrownIdeaPause = 139,
        SuperCrownIdeaPauseSucess = 140,
        SuperCrownIdeaTransfer = 141,
        SuperCrownIdeaUploadSucess = 142,
        SuperCrownIdeaUploading = 143,
        SuperCrownIdeaWork = 144,
        SuperCrownIdeaWorkAdd = 145,
        SuperCrownIdeaWorkDelete = 146,
        SuperCrownIdeaWorkUpdate = 147,
        SuperCrownKeywordPause = 148,
        SuperCrownKeywordPauseSucess = 149,
        SuperCrownKeywordTransfer = 150,
        SuperCrownKeywordUploadSucess = 151,
        SuperCrownKeywordUploading = 152,
        SuperCrownKeywordWork = 153,
        SuperCrownKeywordWorkAdd = 154,
        SuperCrownKeywordWorkDelete = 155,
        SuperCrownKeywordWorkUpdate = 156,
        WordEmetyPlan = 157,
        auditPassData = 158,
        copySet = 159,
        groupName = 160,
        idea = 161,
        ideaHasDynamicWord = 162,
        inputStyle = 163,
        isOnlyHaveIdeaGroup = 164,
        mobileImasgeSizeError = 165,
        newGroup = 166,
        newIdea = 167,
        newPlan = 168,
        notAcconTecnologySubmissionData = 169,
        notAccounTecnologySubmissionData = 170,
        notAditNotPass = 171,
        notAuditNotThrough = 172,
        notAuditNotThroughData = 173,
        notaccounTecHnologySubmissionData = 174,
        resolveUrl = 175,
        reuse = 176,
        traceUrl = 177,
        关键词为空的推广组 = 178,
        关键词或创意为空的推广组 = 179,
        创意不含通配符 = 180,
        创意为空的推广组 = 181,
        审核中 = 182,
        审核未通过 = 183,
        推广组为空的推广计划 = 184,
        搜索无效 = 185,
        暂停 = 186,
        有错误的物料 = 187,
        未发布的本地更改 = 188,
        本地修改 = 189,
        本地删除 = 190,
        本地新增 = 191,
        正常 = 192,
        移动搜索无效 = 193,
        空物料 = 194,
        筛选客户 = 195,
        计算机搜索无效 = 196,
        重复的关键词 = 197
    }

    public enum TransferType
    {
        Upload = 0,
        Download = 1,
        下载 = 2,
        上传 = 3,
        Down = 4,
        Up = 5,
        Update = 6
    }

    public enum ReportRange
    {
        Yesterday = 0,
        yesterday = 0,
        LastMonth = 1,
        Today = 2,
        CurrentMonth = 3,
        CustomDate = 4,
        LastWeek = 5,
        Custom = 6,
        Customer = 7,
        RecentSevenDays = 8,
        ThisMonth = 9,
        ThisWeek = 10,
        lastSevenDays = 11,
        AYear = 12,
        Last30Days = 13,
        // MyReportSelect's 最近7天, which the main window reads as RecentSevenDays
        Last7Days = 8,
        SevenDays = 15,
        SixMonth = 16,
        ThirdMonth = 17
    }

    public enum ReportDevice
    {
        All = 0,
        NoDevice = 0,
        Computer = 1,
        PC = 1,
        MOBILE = 2,
        Mobile = 2,
        MobileDevices = 2,
        移动设备 = 2,
        计算机 = 1
    }

    public enum CommonPaste
    {
        ActionGroup = 0,
        ActionRepeat = 1,
        DELETE = 2,
        修改组UUID = 3,
        新计划状态 = 4,
        ActionKeyword = 5,
        ActionPlan = 6,
        修改组ID = 7,
        修改计划ID = 8,
        ActionGroupNew = 9,
        MAXNUM = 10,
        新组删除 = 11,
        ActionPlanNew = 12,
        修改计划UUID = 13
    }

    /// <summary>
    /// The stored 创意偏好 is 0 普通创意 or 1 八准创意 (IdeaValue.PreferenceStr gives 八准创意 for 1 and for
    /// EightCriterion); the imports' 普通创意/Normal and 八准创意/EightCriteria, 添加创意's ticked ENABLED and unticked DISABLED, and the
    /// batch add's 八准创意 row's InvestIn store these, and the advanced filter's PC and Mobile offer them.
    /// </summary>
    public enum IdeaPreferenceType
    {
        Average = 0,
        Empty = 0,
        Idea_Defalut = 0,
        None = 0,
        NonePreference = 0,
        Normal = 0,
        Null = 0,
        Idea_Superiority = 1,
        InvestIn = 1,
        不显示在无线 = 3,
        普通创意 = 0,
        DISABLED = 0,
        ENABLED = 1,
        EightCriteria = 1,
        Mobile = 1,
        PC = 0,
        八准创意 = 1,
        EightCriterion = 1,
        LandPagePreference = 1
    }

    /// <summary>
    /// The stored and sent match type, 0 精确, 1 广泛, 2/4/5 短语 (AppSetting's KeywordMatchTypeString
    /// keys); the search-term report's names of the same choices share their values, and the advanced
    /// filter's PHRASE shares 短语核心包含's 2.
    /// </summary>
    public enum MatchType
    {
        精确 = 0,
        EXACT = 0,
        ContainAll = 0,
        广泛 = 1,
        BROAD = 1,
        Broad = 1,
        ConsistentWith = 1,
        短语核心包含 = 2,
        OneWordContain = 2,
        DEFAULT = 3,
        短语精确包含 = 4,
        ContainAll_JINGQUE = 4,
        短语同义包含 = 5,
        Brief = 5,
        PHRASE = 2,
        NEGATIVE = 7
    }

    public enum SearchMatching
    {
        DifferentMatch = 0,
        AddMatch = 1,
        SameMatch = 2
    }

    public enum ReportType
    {
        // A report row's RType holds the level under which BReportDay.UpdateReportDay sums it: ItemType's value of the
        // same name; the account report's other names share Account's.
        Account = 4,
        Group = 6,
        Idea = 7,
        Keyword = 8,
        Plan = 9,
        CrownCommonKeyword = 5,
        KeywordSearch = 0,
        ACCOUNT_REPORT = 4,
        Search_Key = 1,
        账户报告 = 4
    }

    public enum UseType
    {
        // Names of one state share its value: BUser.LoadingUsers lists the users in use (Work), the
        // sub accounts (Slave) and those whose account is not read yet (NA); login and download write
        // the in-use state under its other names. NA is not the default: a user read without its Use
        // column (BUser.GetUserByName) is set as BUser.CurrentUser, which reads the account again for NA.
        None = 0,
        Work = 1,
        常用 = 1,
        Use = 1,
        Using = 1,
        Success = 1,
        Current = 1,
        Have = 1,
        Slave = 2,
        Sub = 2,
        UnSelected = 3,
        Unused = 4,
        已删除 = 5,
        NA = 6
    }

    public enum ItemType
    {
        EGroupObject = 0,
        EIdeaObject = 1,
        EKeywordObject = 2,
        EPlanObject = 3,
        Account = 4,
        EAccountObject = 5,
        Group = 6,
        Idea = 7,
        Keyword = 8,
        Plan = 9
    }

    public enum DataDown
    {
        DownLoad = 0,
        Download = 0,
        INIT = 1,
        OnLine = 2
    }

    public enum PlanType
    {
        WEB_LOC = 0,
        shop = 1,
        NSCPCPlan = 2,
        StorePromotionPlan = 3,
        Common = 4,
        CpcPlan = 5,
        GetEnumDescription = 6,
        Mobile = 7,
        PRODUCT_LOC = 8,
        Promotion = 9,
        SearchPlan = 10,
        Site = 11,
        Store = 12,
        Web = 13,
        web = 13,
        brand = 14
    }

    public enum MyColor
    {
        Blue = 0,
        Green = 1,
        Orange = 2,
        Purple = 3,
        Red = 4,
        White = 5
    }

    public enum TagType
    {
        DELPAUSE = 0,
        DEL = 1,
        NORMAL = 2,
        OFFLINE = 3,
        PRICE = 4
    }

    public enum SelectType
    {
        ALL = 0,
        DOWN = 1,
        UPDATE = 2,
        Account = 3
    }

    public enum SearchRepeat
    {
        SameGroup = 0,
        SamePlan = 1,
        TotalAccount = 2
    }

    public enum ImportStep
    {
        ImportResult = 0,
        SelectImport = 1
    }

    public enum SearItemWhereType
    {
        Equal = 0,
        GreaterThan = 1,
        Include = 2,
        LesserThan = 3,
        NotEqual = 4,
        NotInclude = 5,
        TYPE_CONTAIN = 6,
        TYPE_EQUAL = 7,
        TYPE_GT = 8,
        TYPE_LT = 9,
        TYPE_NOTCONTAIN = 10,
        TYPE_NOTEQUAL = 11
    }

    public enum IncrementMergeStatus
    {
        All = 0,
        Conflict = 1,
        NoConflict = 2,
        NoSync = 3,
        Online = 4,
        Handing = 5,
        Merged = 6,
        MergedList = 7,
        MergedOnesDelete = 8,
        NoMerged = 9,
        NotMergedList = 10
    }

    public enum SearchTermReportKeywordsSelectionRange
    {
        All = 0,
        Keyword = 1
    }

    public enum EnumWriteType
    {
        CSV = 0,
        Csv = 0,
        Text = 1,
        Txt = 2
    }

    public enum StatusColumnValue
    {
        StatusApproved = 0,
        StatusDisable = 1,
        StatusOuided = 2
    }

    public enum ReportAuthority
    {
        Group = 0,
        Idea = 1,
        KEYWORD = 2,
        MyPlan = 3,
        Write = 4,
        分类日报 = 5,
        账户报告 = 6
    }

    public enum SupercrownideaDeviceType
    {
        Mobile = 2
    }

    public enum PlatformType
    {
        /// <summary>
        /// The platform type of an added account; AdminAPI writes the same 3 for an agent's accounts.
        /// </summary>
        鼠标推广类 = 3
    }

    public enum IsNew
    {
        Default = 0
    }

    public enum DownType
    {
        GROUP = 0,
        Group = 0,
        PLAN = 1,
        Plan = 1,
        Idea = 2,
        idea = 2,
        KEYWORD = 3,
        Keyword = 3,
        ACCOUNT = 4,
        Account = 4,
        CREATIVE = 5,
        DownKeyword = 6
    }

    public enum UserDBType
    {
        Admin = 0
    }

    public enum SearItemType
    {
        TYPE_BOOL = 0,
        TYPE_DOUBLE = 1,
        TYPE_ENUM = 2,
        TYPE_MATCHTYPE = 3,
        TYPE_STRING = 4
    }

    public enum KRFilterType
    {

    }

    public enum Equipment
    {
        PC = 1
    }

    public enum DeviceTypeEnum
    {
        Mobile = 2
    }

    public enum HandleState
    {
        None = 0,
        NewAdd = 1,
        Modify = 2,
        Delete = 3,
        Work = 4
    }

    public enum LocalStates
    {
        Normal = 0
    }

    public enum SuperCrownIdeaStatus
    {
        AuditFail = 0,
        Normal = 1,
        Uploading = 2
    }

    public enum SuperCrownKeywordStatus
    {
        AuditFail = 0,
        Normal = 1,
        Uploading = 2
    }

    public enum CrownCommonKeyStatus
    {
        AuditFail = 0,
        Normal = 1,
        Uploading = 2
    }

    public enum ExtraPicStatus
    {
        AuditFail = 0,
        Uploading = 1,
        Success = 2
    }

    public enum ExtraSubchainStatus
    {
        AuditFail = 0,
        Uploading = 1,
        Normal = 2
    }

    public enum MaterialStatus
    {
        FAIL = 0,
        VERIFY = 1,
        NORMAL = 2
    }

    public enum StyleStatus
    {
        AuditFail = 0,
        Normal = 1,
        Uploading = 2
    }

    public enum PlanStatus
    {
        Normal = 0
    }

    public enum GroupStatus
    {
        Normal = 0
    }

    public enum KeywordStatus
    {
        AuditFail = 0,
        DontHaveLanding = 1,
        Normal = 2,
        RepeatGroup = 3,
        RepeatPlan = 4,
        Uploading = 5
    }

    public enum IdeaStatus
    {
        AuditFail = 0,
        Normal = 1,
        Uploading = 2
    }

    public enum SubchainPauseStatus
    {
        PAUSE = 0
    }

    public enum SubchainTitleType
    {
        TitleType1 = 0,
        TitleType2 = 1,
        TitleType3 = 2,
        TitleType4 = 3
    }

    public enum CrownCommonKeyOfflineState
    {
        Available = 0,
        Unavailable = 1
    }

    public enum CrownListOfflineState
    {
        Available = 0,
        Unavailable = 1
    }

    public enum SuperCrownOfflineState
    {
        Available = 0,
        Unavailable = 1
    }

    /// <summary>
    /// Tokens sent in the auth header, made at start-up from TokenType's numbers.
    /// </summary>
    public static class MyToken
    {
        public static string Agent;
        public static string AgentCS;
        public static string User;
        public static string AdminCS;
        public static string AccountManager;

        public enum TokenType
        {
            Agent = 1,
            AgentCS = 2,
            User = 3,
            AdminCS = 4,
            AccountManager = 5
        }
    }

    /// <summary>
    /// Keys made at start-up.
    /// </summary>
    public static class MyKeys
    {
        public static string Popualize;
    }
}

namespace RENNOTIA.Model.MelrorixEnum
{
    /// <summary>
    /// Keyword and idea color mark, as stored in the Color column: 0 none, 1 red, 2 blue, 3 yellow, 4 green, 5 gray.
    /// </summary>
    public enum KeywordColorType
    {
        None = 0,
        Red = 1,
        Blue = 2,
        Yellow = 3,
        Green = 4,
        Gray = 5
    }

    /// <summary>
    /// Audit status of an input style (Status71String to Status73String).
    /// </summary>
    public enum StatusAdd
    {
        CheckUnPass = 71,
        Check = 72,
        Normal = 73
    }
}
