namespace RENNOTIA.API.Melrorix.PagePreviewService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getMobilePagePreviewCompletedEventHandler(object sender, getMobilePagePreviewCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getPagePreviewCompletedEventHandler(object sender, getPagePreviewCompletedEventArgs e);
}
