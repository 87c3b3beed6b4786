/*
 * Declares subchain add, update and delete operations, each in a request-object form and a
 * MyAuthHeader form. Add and update return SubchainType arrays, while delete returns long arrays.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗子链服务API
    /// </summary>
    public interface ISubchainAPI
    {
        Response<SubchainType[]> AddSubchain(AddSubchainRequest request);

        Response<SubchainType[]> UpdateSubchain(UpdateSubchainRequest request);

        /// <summary>
        /// This returns long ids rather than SubchainType objects, unlike the add and update
        /// methods.
        /// </summary>
        Response<long[]> DeleteSubchain(DeleteSubchainRequest request);

        Response<SubchainType[]> AddSubchain(MyAuthHeader authHeader, SubchainType[] dtos);

        Response<long[]> DeleteSubchain(MyAuthHeader authHeader, long[] dtos);

        Response<SubchainType[]> UpdateSubchain(MyAuthHeader authHeader, SubchainType[] dtos);
    }
}
