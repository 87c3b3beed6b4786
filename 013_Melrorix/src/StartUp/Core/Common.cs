using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using static RENNOTIA.Common.Setting;
using RENNOTIA.Model;
using Melrorix.StartUp.Views.Login;
using System;
using System.Collections.Generic;

namespace Melrorix.StartUp.Core
{
    /// <summary>
    /// 常用的全局函数
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 登录检测
        /// </summary>
        /// <returns>true:当前已登录;false:登录失败</returns>
        public static bool LoginIfNeed()
        {
            // Uses the current user, which may be null; the login view then gets no preset user.
            return LoginIfNeedByUser(BUser.CurrentUser);
        }
        public static bool LoginIfNeedByUser(MUser user)
        {
            // Already logged in means no dialog and true.
            if (BAccount.HasLogined())
            {
                return true;
            }
            var loginView = IoC.Get<UserLoginViewModel>();
            loginView.CurrentUser = user;
            loginView.LbmClientAccount.Content = "账号：";
            loginView.TitleText = "登录账户";
            var result = IoC.Get<IWindowManager>().ShowDialog(loginView);
            // Both cancel and a null dialog result count as a failed login.
            if ((result != true))
            {
                return false;
            }
            // The login is only remembered after the dialog succeeded.
            BAccount.RememberCurrentUserLogin();
            return true;
        }
        /// <summary>
        /// Maps a source name to the configured target name for a type; the first match wins, and
        /// with no match isFind is false and srcName comes back unchanged.
        /// </summary>
        public static string GetDstName(string typeName, string srcName, out bool isFind)
        {
            List<OtherPlatformSettingType> tyleList = ConfigInfo.OtherPlatformSetting.Types;
            if (tyleList != null && tyleList.Count > 0)
            {
                foreach (var item in tyleList)
                {
                    if (item.TypeName == typeName)
                    {
                        if (item.Converts != null)
                        {

                            foreach (var conversion in item.Converts)
                            {
                                if (conversion.SrcName == srcName)
                                {
                                    isFind = true;
                                    return conversion.DstName;
                                }
                            }
                        }
                    }
                }
            }
            isFind = false;
            return srcName;

        }
        /// <summary>
        /// 检测是否显示弹窗
        /// </summary>
        public static bool CheckHasPopup()
        {
            // A popup shows only when the setting is on and the version string starts with the
            // given prefix.
            if (ConfigInfo.SystemSetting.ShowPopup && ConfigInfo.VersionCode.StartsWith("8.9.0"))
            {
                return true;
            }
            return false;
        }


    }
}
