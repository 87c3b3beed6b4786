using System;

namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// A shell shortcut (.lnk) written through the Windows Script Host shell object.
    /// </summary>
    public class MyShortcut
    {
        public string Path { get; set; }

        public string Arguments { get; set; }

        public string WorkingDirectory { get; set; }

        public string Description { get; set; }

        public void Save(string shellLink)
        {
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));
            dynamic link = shell.CreateShortcut(shellLink);
            link.TargetPath = Path;
            link.Arguments = Arguments;
            link.WorkingDirectory = WorkingDirectory;
            link.Description = Description;
            link.Save();
        }
    }
}
