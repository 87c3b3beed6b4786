namespace RENNOTIA.API.Melrorix.KRService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getKRBySeedWordsCompletedEventHandler(object sender, getKRBySeedWordsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getKRCustomCompletedEventHandler(object sender, getKRCustomCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getKRFileIdCompletedEventHandler(object sender, getKRFileIdCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getKRFilePathCompletedEventHandler(object sender, getKRFilePathCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getKRFileStatusCompletedEventHandler(object sender, getKRFileStatusCompletedEventArgs e);
}
