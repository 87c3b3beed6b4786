using System;
using System.Collections.Generic;
using Melrorix.Framework;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.API.Melrorix.Request
{
    /// <summary>
    /// Component materials (material styles) and their bindings; the add path is the one
    /// AddSubchainRequest also posts to.
    /// </summary>
    [APIMetadata("/api/v2/materialstyle/add")]
    [Serializable]
    public class AddMaterialStyleRequest : RequestBase
    {
        public List<AddMaterialStyleForm> body { get; set; }
    }

    [APIMetadata("/api/v2/materialstyle/update")]
    [Serializable]
    public class UpdateMaterialStyleRequest : RequestBase
    {
        public List<UpdateMaterialStyleForm> body { get; set; }
    }

    [APIMetadata("/api/v2/materialstyle/delete")]
    [Serializable]
    public class DeleteMaterialStyleRequest : RequestBase
    {
        public List<long> body { get; set; }
    }

    [APIMetadata("/api/v2/materialstyle/deleteShadow")]
    [Serializable]
    public class DeleteShadowMaterialStyleRequest : RequestBase
    {
        public List<long> body { get; set; }
    }

    [APIMetadata("/api/v2/materialstyle/update")]
    [Serializable]
    public class UpdateSubchainRequest : RequestBase
    {
        public SubchainType[] body { get; set; }
    }

    [APIMetadata("/api/v2/materialstyle/delete")]
    [Serializable]
    public class DeleteSubchainRequest : RequestBase
    {
        public long[] body { get; set; }
    }

    [Serializable]
    public class AddMaterialStyleForm
    {
        public long accountid { get; set; }
        public long materialId { get; set; }
        public int deviceType { get; set; }
        public int source { get; set; }
        public int materialType { get; set; }
        public string content { get; set; }
        public int ispause { get; set; }
        public List<MaterialStyleGrpDto> materialStyleGrps { get; set; }
    }

    /// <summary>
    /// Null members are left unchanged by the service.
    /// </summary>
    [Serializable]
    public class UpdateMaterialStyleForm
    {
        public long accountid { get; set; }
        public long materialId { get; set; }
        public int deviceType { get; set; }
        public int materialType { get; set; }
        public string content { get; set; }
        public int? ispause { get; set; }
        public List<MaterialStyleGrpDto> materialStyleGrps { get; set; }
    }

    [Serializable]
    public class MaterialStyleGrpDto
    {
        public long accountid { get; set; }
        public long materialId { get; set; }
        public int level { get; set; }
        public int targetId { get; set; }
        public int materialType { get; set; }
        public int deviceType { get; set; }
    }

    [Serializable]
    public class MaterialStyleShowForm
    {
        public long materialId { get; set; }
        public int materialType { get; set; }
        public int level { get; set; }
        public List<long> targetIds { get; set; }
    }

    /// <summary>
    /// A material as the service holds it; materialStyleModify is its pending (shadow) edit.
    /// </summary>
    [Serializable]
    public class MaterialStyleVo
    {
        public long accountid { get; set; }
        public long materialId { get; set; }
        public int deviceType { get; set; }
        public int materialType { get; set; }
        public int source { get; set; }
        public string content { get; set; }
        public int ispause { get; set; }
        public StatusAll status { get; set; }
        public MaterialStyleVo materialStyleModify { get; set; }
    }

    [Serializable]
    public class UpdateMaterialStyleVo : MaterialStyleVo
    {
    }

    [Serializable]
    public class SubchainType
    {
        public long materialId { get; set; }
        public DeviceType deviceType { get; set; }
        public MaterialType materialType { get; set; }
        public MaterialStyleGrpLevel level { get; set; }
        public long[] targetIds { get; set; }
        public NameUrlType[] nameUrlList { get; set; }
    }

    [Serializable]
    public class NameUrlType
    {
        public string name { get; set; }
        public string content { get; set; }
        public string url { get; set; }
    }
}
