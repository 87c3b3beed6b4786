using System;
using System.IO;
using System.Text;

namespace Melrorix.Windows.MyClass
{
		public class MyFile
		{
						public  static object thisLock = new Object();
						/// <summary>
						/// Appends one timestamped line to a log file under the application's base
						/// directory; the shared lock serialises writers within this process.
						/// </summary>
						public  static void WriteFile(string folder,string filename,string text)
						{
										lock (thisLock)
										{
												folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
												if (!Directory.Exists(folder))
												{
														Directory.CreateDirectory(folder);
												}
												// Plain concatenation, not Path.Combine, so folder
												// must end with a separator or the file lands beside
												// the folder with the two names joined.
												string anFile = folder + filename;
												using (StreamWriter sw = new StreamWriter(anFile, true, Encoding.UTF8))
												{
														DateTime xgDate = DateTime.Now;
														try
														{
															// The "HH" format is 24-hour, so 09:00 and 21:00
															// print as 09 and 21; write
															// failures are swallowed, but opening the file can
															// still throw.
															sw.WriteLine(xgDate.ToString("yyyy-MM-dd HH:mm:ss ") + text);
														}
														catch { }
												}
										}
						}
		}
}
