/*
 * Describes one Excel material import job. It holds the logged-in account, the interface key, the
 * source and result file paths, the operation time and outcome text, the loaded DataSet, the
 * operation type and the mapping from template titles to column names. MaterialDTOContainer holds
 * the records that already exist, as one DTO list per material kind, and the constructor creates
 * it.
 */
using System.Collections.Generic;
using System.Data;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Common;

namespace Melrorix.StartUp.Core.Models
{
    /// <summary>
    /// Every list is created together with the container, so callers can add to or enumerate any of
    /// them without a null check. An import with no existing records leaves them empty.
    /// </summary>
    public class ImportMaterialDTOContainer
    {
        //已存在的账户列表
        public List<ModelImpAccountDTO> ModelImpAccountDTOs = new List<ModelImpAccountDTO>();

        //已存在的推广计划列表
        public List<ModelImpPlanDTO> ModelImpPlanDTOs = new List<ModelImpPlanDTO>();

        //已存在的推广单元列表
        public List<ModelImpGroupDTO> ModelImpGroupDTOs = new List<ModelImpGroupDTO>();

        //已存在的创意列表 sousuo and shengtai
        public List<ModelImpIdeaDTO> ModelImpIdeaDTOs = new List<ModelImpIdeaDTO>();

        //已存在的关键词列表
        public List<ModelImpKeywordDTO> ModelImpKeywordDTOs = new List<ModelImpKeywordDTO>();
        
        //已存在的扩展创意列表 （sousuo and shengtai）
        public List<ModelImpPCExtraideaDTO> ModelImpPCExtraideaDTOs = new List<ModelImpPCExtraideaDTO>();
        
        //已存在的手机扩展创意列表 sousuo and shengtai
        public List<ModelImpMobileExtraideaDTO> ModelImpMobileExtraideaDTOs = new List<ModelImpMobileExtraideaDTO>();

    }

    public class ImportMaterialModel
    {
        //登陆账户信息
        public MAccount Account { get; set; }

        //第三方接口信息
        public DBKey DbKey { get; set; }

        //Excel文件路径
        public string ExcelFilePath { get; set; }

        //操作后返回结果文件路径
        public string ResultFilePath { get; set; }

        //Excel操作时间
        public string OpDateTime { get; set; }

        //ExcelToXml操作结果
        public string OpResult { get; set; }

        //ExcelToXml错误原因
        public string FailedReason { get; set; }

        //导入的数据集
        public DataSet DataSet { get; set; }

        //Excel到XML的DTO集合
        public ImportMaterialDTOContainer MaterialDTOContainer { get; set; }

        //操作类型，仅导入，其他， 仅导入时只进行数据入库操作，其他（为Excel到XML导出所使用）随后可以选择入库操作或导出Excel操作
        public string OpType { get; set; }

        //excel模板里标题与MX30名称对应关系
        public List<ImportColumnSelectModel> ImportColumnSelectModels {get;set;}

        public ImportMaterialModel()
        {
            // Only the DTO container is created here. Account, DbKey, DataSet,
            // ImportColumnSelectModels and all string properties stay null until they are
            // assigned.
            MaterialDTOContainer = new ImportMaterialDTOContainer();
        }
    }
}
