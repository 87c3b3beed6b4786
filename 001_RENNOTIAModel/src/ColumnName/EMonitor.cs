/*
 * Four consecutive int values from 0 to 3, one for each member.
 */
using System;

namespace RENNOTIA.Model.ColumnName
{
    public enum EMonitor:int
    {
        Operation = 0,
        Type = 1,
        Frequency = 2,
        Message = 3,
    }
}
