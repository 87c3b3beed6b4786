/*
 * Delegate shape: context, notification code and two native-sized parameters, returning unsigned.
 */
namespace Melrorix.Update
{
    using System;

    public delegate uint PSP_FILE_CALLBACK(uint context, uint notification, nint param1, nint param2);
}
