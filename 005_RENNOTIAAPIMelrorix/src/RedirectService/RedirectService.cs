namespace RENNOTIA.API.Melrorix.RedirectService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getAgentRedirectInfoCompletedEventHandler(object sender, getAgentRedirectInfoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getUserRedirectInfoCompletedEventHandler(object sender, getUserRedirectInfoCompletedEventArgs e);
}
