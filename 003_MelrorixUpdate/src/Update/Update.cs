/*
 * Downloads a cabinet from the configured update URL into a Temp folder under the app directory
 * and extracts it there. It then wipes the app directory, except Temp and a fixed list of files,
 * and moves each extracted file into the root, DB, DB\Template, x86 or x64 by its name.
 * DownloadInstall drives these steps, and its object parameter fits a thread-start callback;
 * control changes go through Invoke so it can run on a worker thread. The download chains
 * 1024-byte BeginRead callbacks while DownLoadFile blocks on a completion event. A failure shows
 * the error image and raises ErrorEvent, and success shows the restart checkbox and raises
 * SuccessEvent.
 */
namespace Melrorix.Update.Update {
    using LinkManager;
    using Melrorix.Update.MyControl;
    using Melrorix.Update;
    using Melrorix.Update.Line;
    using Melrorix.Update.Properties;
    using RENNOTIA.Common;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Threading;
    using System.Windows.Forms;

    public partial class Update : UserControl {
        /// <summary>
        /// Raised after a successful install; the success image and restart checkbox are shown only
        /// when a handler is attached.
        /// </summary>
        public event EventHandler SuccessEvent;

        /// <summary>
        /// Carries the message from a download, read, timeout or install failure; the error image
        /// and label are shown only when a handler is attached.
        /// </summary>
        public event EventHandler<UpdateErrorEventArgs> ErrorEvent;

        /// <summary>
        /// File name the download is saved under inside Temp; InstallFile deletes it once it has
        /// been extracted.
        /// </summary>
        private string cabName = "melrorix.cab";
        private System.Windows.Forms.Label label_Image;
        private System.Windows.Forms.Label label_State;
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Starts true and is only ever set to false, by a timeout or read error in
        /// AsyncReadCallback; DownLoadFile reports success only while it is true.
        /// </summary>
        private bool _success = true;
        /// <summary>
        /// Designer text of label_State, kept as the prefix that each progress percentage is
        /// appended to.
        /// </summary>
        private string labelState = "";
        private Label label_Error;
        private CheckBox checkBox_Restart;
        /// <summary>
        /// Unpacks the downloaded cabinet into the Temp folder for InstallFile.
        /// </summary>
        private TCabinetFile m_CabinetFile = new TCabinetFile();

        public Update() {
            this.InitializeComponent();
            this.labelState = this.label_State.Text;
            this.label_State.Text = this.labelState + "0%";
        }

        public void DownloadInstall(object obj) {
            // With no update URL the method returns without raising an event or changing the UI.
            if ((UpdateConfig.version.UpdateUrl != null) && (UpdateConfig.version.UpdateUrl.Length > 0)) {
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp");
                if (!Directory.Exists(path)) {
                    Directory.CreateDirectory(path);
                }
                string filename = System.IO.Path.Combine(path, this.cabName);
                // Either failure leads to InstallFailed; the failing step has already shown the
                // error and raised ErrorEvent itself.
                if (this.DownLoadFile(UpdateConfig.version.UpdateUrl, filename)) {
                    if (this.InstallFile(filename, path)) {
                        // Setting.xml is placed only now, after every other file has been moved.
                        this.InstallSuccessed();
                        if (this.SuccessEvent != null) {
                            this.UpdateForm(true);
                            this.SuccessEvent(this, new EventArgs());
                        }
                    } else {
                        this.InstallFailed();
                    }
                } else {
                    this.InstallFailed();
                }
            }
        }
        /// <summary>
        /// Extracts and deletes the cabinet, clears the app directory, makes sure DB, DB\Template,
        /// x86 and x64 exist, then routes each extracted file by name. An exception stops the
        /// routing part way, raises ErrorEvent and returns false; once ClearFile has run, the app
        /// directory is left partly filled.
        /// </summary>
        private bool InstallFile(string fileName, string filePath) {
            bool installed = true;
            DirectoryInfo tempFolder = new DirectoryInfo(filePath);
            try {
                this.m_CabinetFile.ExtractAll(fileName, filePath);
                // Deleting the cabinet here keeps the loop below from moving it into the app root
                // as an ordinary file.
                File.Delete(fileName);

                string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                // ClearFile spares Temp, so the freshly extracted files survive the wipe.
                this.ClearFile(baseDirectory);

                this.CreateDriectory();

                string path = System.IO.Path.Combine(baseDirectory, "DB");
                DirectoryInfo dbFolder = new DirectoryInfo(path);
                if (!dbFolder.Exists) {
                    dbFolder.Create();
                }
                string tempatePath = System.IO.Path.Combine(path, "Template");
                DirectoryInfo tempalte = new DirectoryInfo(tempatePath);
                if (!tempalte.Exists) {
                    tempalte.Create();
                }

                string path_x86 = System.IO.Path.Combine(baseDirectory, "x86");
                DirectoryInfo info_x86 = new DirectoryInfo(path_x86);
                if (!info_x86.Exists) {
                    info_x86.Create();
                }
                string path_x64 = System.IO.Path.Combine(baseDirectory, "x64");
                DirectoryInfo info_x64 = new DirectoryInfo(path_x64);
                if (!info_x64.Exists) {
                    info_x64.Create();
                }

                // Update.exe and Setting.xml stay in Temp here: Setting.xml is moved later by
                // InstallSuccessed, and Update.exe is never moved. Every other file first has any
                // same-named file at its destination deleted, because File.Move throws when the
                // target already exists.
                foreach (FileInfo file in tempFolder.GetFiles()) {
                    if (file.Name == "Update.exe") {
                        continue;
                    }
                    if (file.Name == "Setting.xml") {
                        continue;
                    }
                    // These three data libraries go into DB.
                    if (((file.Name == "LocalData.dll") || (file.Name == "MelrorixConfig.dll")) || (file.Name == "MelrorixData.dll")) {
                        this.DeleteFile(System.IO.Path.Combine(path, file.Name));
                        System.IO.File.Move(file.FullName, System.IO.Path.Combine(path, file.Name));
                        continue;
                    }
                    // Export and batch-import templates go into DB\Template.
                    if (((file.Name == "AccountInfoExport.html") || (file.Name == "ExportTemplate.xls")) || (file.Name == "ExportTemplate.xlsx")
                        || file.Name == "批量新增.xlsx" || file.Name == "批量修改.xlsx") {
                        this.DeleteFile(System.IO.Path.Combine(tempatePath, file.Name));
                        System.IO.File.Move(file.FullName, System.IO.Path.Combine(tempatePath, file.Name));
                    } else if (file.Name.StartsWith("86_") || file.Name.StartsWith("64_")) {
                        // The prefix picks the folder and is stripped, so 86_a.dll becomes
                        // x86\a.dll. Any a.dll in the app root is deleted as well, leaving only
                        // the architecture folder's copy.
                        string dest = file.Name.StartsWith("86_") ? path_x86 : path_x64;
                        string targetName = file.Name.Substring(3);
                        DeleteFile(System.IO.Path.Combine(baseDirectory, targetName));
                        DeleteFile(System.IO.Path.Combine(dest, targetName));

                        System.IO.File
                            .Move(file.FullName, System.IO.Path.Combine(dest, targetName));
                    } else {
                        // Every other file goes to the app root.
                        this.DeleteFile(System.IO.Path.Combine(baseDirectory, file.Name));
                        System.IO.File.Move(file.FullName, System.IO.Path.Combine(baseDirectory, file.Name));
                    }
                }
                // Runs only after every extracted file has been moved.
                Link.UpdateLink();
            } catch (Exception exception) {
                Console.WriteLine(exception.Message);
                if (this.ErrorEvent != null) {
                    this.UpdateForm(false);
                    this.ErrorEvent(this, new UpdateErrorEventArgs(exception.Message));
                }
                installed = false;
            }
            return installed;
        }


        /// <summary>
        /// Removes the two files that routing leaves in Temp; any other extracted files remain, and
        /// errors are ignored.
        /// </summary>
        private void InstallFailed() {
            try {
                string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp");
                FileInfo info = new FileInfo(System.IO.Path.Combine(path, "Update.exe"));
                if (info.Exists) {
                    info.Delete();
                }
                info = new FileInfo(System.IO.Path.Combine(path, "Setting.xml"));
                if (info.Exists) {
                    info.Delete();
                }
            } catch {
            }
        }

        /// <summary>
        /// Replaces the root Setting.xml with the extracted one, if there is one; errors are
        /// swallowed, so a failed move still counts as success.
        /// </summary>
        private void InstallSuccessed() {
            try {
                string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
                string path = System.IO.Path.Combine(baseDirectory, "Temp");
                FileInfo info = new FileInfo(System.IO.Path.Combine(path, "Setting.xml"));
                if (info.Exists) {
                    this.DeleteFile(System.IO.Path.Combine(baseDirectory, info.Name));
                    File.Move(info.FullName, System.IO.Path.Combine(baseDirectory, info.Name));
                }
            } catch {
            }
        }

        /// <summary>
        /// Sizes the progress bar from Content-Length, starts the first read and blocks on
        /// CompleteHandle until the callback chain reaches end of stream, a timeout or a read
        /// error. Returns true only if _success is still true and the file exists; any exception
        /// raises ErrorEvent and returns false.
        /// </summary>
        private bool DownLoadFile(string aWebFilePath, string filename) {
            try {

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(aWebFilePath);
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                long totalBytes = response.ContentLength;
                base.Invoke(new Action<string>((x) => {
                    // A response without Content-Length gives -1, which ProgressBar.Maximum
                    // rejects, and a length above int.MaxValue makes Convert.ToInt32 throw; Invoke
                    // passes either exception back to the catch below.
                    this.progressBar1.Maximum = Convert.ToInt32(totalBytes);
                    this.progressBar1.Value = 0;
                }), "");
                using (Stream httpStream = response.GetResponseStream())
                using (Stream fileStream = new FileStream(filename, FileMode.Create)) {
                    AsyncState state = new AsyncState {
                        FileStream = fileStream,
                        HttpStream = httpStream,
                        BufferSize = 1024,
                        Buffer = new byte[1024],
                        CompleteHandle = new AutoResetEvent(false),
                        ReadHandle = new AutoResetEvent(false)
                    };
                    state.HttpStream.BeginRead(state.Buffer, 0, state.BufferSize, AsyncReadCallback, state);
                    // The using blocks close both streams as soon as this wait returns, so the
                    // callback chain must signal CompleteHandle only when it is done with them.
                    state.CompleteHandle.WaitOne();
                }
                request.Abort();
                if (_success && File.Exists(filename)) {
                    return true;
                }
            } catch (Exception exception) {
                Console.WriteLine(exception.Message);
                if (this.ErrorEvent != null) {
                    this.UpdateForm(false);
                    this.ErrorEvent(this, new UpdateErrorEventArgs(exception.Message));
                }
                return false;
            }
            return false;

        }

        /// <summary>
        /// Switches the header image and shows the restart checkbox or the error label on the UI
        /// thread; both controls share one spot in the designer layout, and each call shows only
        /// one of them.
        /// </summary>
        private void UpdateForm(bool succeeded) {
            base.Invoke(new Action<string>(delegate(string x) {
                if (succeeded) {
                    this.checkBox_Restart.Visible = true;
                    this.label_Image.Image = Melrorix.Update.Properties.Resources.jpg_success;
                } else {
                    this.label_Error.Visible = true;
                    this.label_Image.Image = Melrorix.Update.Properties.Resources.jpg_error;
                }
            }), "");
        }

        /// <summary>
        /// Handles one finished read: it writes the bytes, advances progress on the UI thread, and
        /// then either signals completion at end of stream or starts the next read. It then waits
        /// up to two minutes for that read to finish, and the next callback sets the handle right
        /// after its EndRead.
        /// </summary>
        private void AsyncReadCallback(IAsyncResult result) {
            try {
                AsyncState state = result.AsyncState as AsyncState;
                int readCn = state.HttpStream.EndRead(result);
                // Releases the previous callback, which is waiting on this read's handle.
                state.ReadHandle.Set();
                if (readCn > 0) {
                    state.FileStream.Write(state.Buffer, 0, readCn);
                    base.Invoke(new Action<string>(delegate(string x) {
                        // If more bytes arrive than Content-Length, this setter throws and the
                        // catch ends the download as failed.
                        this.progressBar1.Value += readCn;
                        if (this.progressBar1.Value == this.progressBar1.Maximum) {
                            state.ReadHandle.Set();
                        }
                        // Integer division truncates: 512 of 2048 bytes gives 512 * 100 / 2048 =
                        // 25%.
                        this.label_State.Text = this.labelState + ((this.progressBar1.Value * 100) / this.progressBar1.Maximum) + "%";
                    }), "");
                }
                // A zero-byte read marks end of stream; no further read is started and
                // DownLoadFile wakes.
                if (readCn == 0) {
                    state.CompleteHandle.Set();
                    return;
                }
                Array.Clear(state.Buffer, 0, state.BufferSize);
                // Each read gets a handle of its own, set by its callback: on one shared handle the signal of a read
                // that came before the previous callback waited was lost, and that callback waited out the timeout.
                AutoResetEvent readHandle = state.ReadHandle = new AutoResetEvent(false);
                state.HttpStream.BeginRead(state.Buffer, 0, state.BufferSize, AsyncReadCallback, state);
                // If the read started above has not finished in two minutes, the download is
                // marked failed and DownLoadFile is released.
                if (!readHandle.WaitOne(new TimeSpan(0, 2, 0), true)) {
                    this._success = false;
                    state.CompleteHandle.Set();
                    if (this.ErrorEvent != null) {
                        this.UpdateForm(false);
                        this.ErrorEvent(this, new UpdateErrorEventArgs("下载升级文件超时…"));
                    }
                }
            } catch (Exception exception) {
                Console.WriteLine(exception.Message);
                // A failed read or progress update ends the download as failed, as a timeout does: the callback
                // waiting for this read and DownLoadFile go on, and the error is shown.
                AsyncState state = result.AsyncState as AsyncState;
                this._success = false;
                state.ReadHandle.Set();
                state.CompleteHandle.Set();
                if (this.ErrorEvent != null) {
                    this.UpdateForm(false);
                    this.ErrorEvent(this, new UpdateErrorEventArgs(exception.Message));
                }
            }
        }
        /// <summary>
        /// Makes sure DB\Template exists under the app directory.
        /// </summary>
        private void CreateDriectory() {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            path = System.IO.Path.Combine(System.IO.Path.Combine(path, "DB"), "Template");
            DirectoryInfo info = new DirectoryInfo(path);
            if (!info.Exists) {
                info.Create();
            }
        }

        /// <summary>
        /// A missing file is not an error, so callers can clear a destination path before moving a
        /// file onto it.
        /// </summary>
        private void DeleteFile(string path) {
            FileInfo info = new FileInfo(path);
            if (info.Exists) {
                info.Delete();
            }
        }

        /// <summary>
        /// Deletes every file except a fixed list of settings and updater files, and every
        /// subdirectory except Temp along with its contents. Errors from file deletion are ignored,
        /// but one from deleting a directory reaches InstallFile's catch.
        /// </summary>
        private void ClearFile(string path) {
            DirectoryInfo info = new DirectoryInfo(path);

            foreach (FileInfo info2 in info.GetFiles()) {
                if ((!((info2.Name == "Setting.xml") || (info2.Name == "20180209.xml")))
                    && (!((info2.Name == "Update.pdb") || (info2.Name == "Update.vshost.exe.manifest")))
                    && (!((info2.Name == "Update.vshost.exe") || (info2.Name == "Update.exe")))
                    && info2.Exists) {
                    try {
                        info2.Delete();
                    } catch (Exception) {
                    }
                }
            }
            foreach (DirectoryInfo info3 in info.GetDirectories()) {
                if (info3.Name != "Temp") {
                    if (info3.Exists) {
                        info3.Delete(true);
                    }
                }
            }
        }

        /// <summary>
        /// True when the user ticked the restart checkbox, which is shown only after a successful
        /// install.
        /// </summary>
        public bool ReStar {
            get {
                return checkBox_Restart.Checked;
            }
        }
    }
}
