namespace RENNOTIA.API.Melrorix.SuperCrownService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void addSuperCrownCompletedEventHandler(object sender, addSuperCrownCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void deleteSuperCrownCompletedEventHandler(object sender, deleteSuperCrownCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getSuperCrownByCpcGrpIdCompletedEventHandler(object sender, getSuperCrownByCpcGrpIdCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void getSuperCrownByScIdCompletedEventHandler(object sender, getSuperCrownByScIdCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void updateSuperCrownCompletedEventHandler(object sender, updateSuperCrownCompletedEventArgs e);
}
