namespace RENNOTIA.API.Melrorix.SuperCrownKeyService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void addSuperCrownKeyCompletedEventHandler(object sender, addSuperCrownKeyCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void deleteSuperCrownKeyCompletedEventHandler(object sender, deleteSuperCrownKeyCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getRecomKeysByAccountIdCompletedEventHandler(object sender, getRecomKeysByAccountIdCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getSuperCrownKeysByIdCompletedEventHandler(object sender, getSuperCrownKeysByIdCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void updateSuperCrownKeyCompletedEventHandler(object sender, updateSuperCrownKeyCompletedEventArgs e);
}
