using System.Reflection;
using System.Resources;

namespace Melrorix.Language
{
  /// <summary>
  /// Entry point for switching the interface language at run time. It repoints the shared resource
  /// managers of the text classes, so later reads of any text property return the new language.
  /// </summary>
  public  class AppConfig
    {
      /// <summary>
      /// The enum member's name becomes part of the embedded resource base name. Every LanguageType
      /// value therefore needs matching embedded resources under "Melrorix.Language.&lt;name&gt;",
      /// "&lt;name&gt;_error" and "&lt;name&gt;_setting". For example, zh_CHS maps to
      /// "Melrorix.Language.zh_CHS_error" for error texts.
      /// </summary>
      public static void SetLanguage(LanguageType type)
      {
          // ResourceManager does not check that the resources exist when it is created. A missing
          // embedded resource surfaces as MissingManifestResourceException on the first GetString
          // call, not here.
          AppLanguage.Language = new ResourceManager("Melrorix.Language." + type.ToString(), Assembly.GetExecutingAssembly());
          // This base name must follow the same pattern as AppErrors' startup default, or
          // switching back to the default language would load a different resource set.
          AppErrors.Language = new ResourceManager("Melrorix.Language." + type.ToString() + "_error", Assembly.GetExecutingAssembly());
          // The three assignments are not atomic. A text read on another thread during the switch
          // may still come from the previous language's set.
          AppSetting.Language = new ResourceManager("Melrorix.Language." + type.ToString() + "_setting", Assembly.GetExecutingAssembly()); 
         
      }

      /// <summary>
      /// Shared lookup used by the text classes. It returns null when the key is absent from the
      /// resource set, so callers that format or display the text receive null rather than an
      /// error.
      /// </summary>
      public static string GetValue(ResourceManager rm, string key)
      {
         // GetString resolves against the current UI culture. Satellite assemblies for that
         // culture take precedence over the neutral embedded resources under the same base name.
         return  rm.GetString(key);
      }
    }
}
