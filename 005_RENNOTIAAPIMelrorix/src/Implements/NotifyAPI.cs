/*
 * Declares an internal class, NotifyAPI, that has no members and so no behavior to call.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;


namespace RENNOTIA.API.Melrorix.Implements
{
    class NotifyAPI
    {
    }
}
