using System.Collections.Generic;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// Declares material style operations that all take a MyAuthHeader. Add takes a list of forms,
    /// and so does update. Add and both deletes return MaterialStyleVo arrays, while update returns
    /// UpdateMaterialStyleVo arrays.
    /// </summary>
    public interface IMaterialStyleAPI
    {
        Response<MaterialStyleVo[]> AddMaterialStyle(MyAuthHeader authHeader, List<AddMaterialStyleForm> data);

        Response<MaterialStyleVo[]> DeleteMaterialStyle(MyAuthHeader authHeader, long[] ids);

        Response<MaterialStyleVo[]> DeleteShadowMaterialStyle(MyAuthHeader authHeader, long[] ids);

        Response<UpdateMaterialStyleVo[]> UpdateMaterialStyle(MyAuthHeader authHeader, List<UpdateMaterialStyleForm> data);
    }
}
