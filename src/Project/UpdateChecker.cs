/*
 * Installs, updates, uninstalls and launches a desktop program from one Windows Forms window. When
 * the form is first shown, Program_Shown reads the install and data folders from the current
 * user's registry key and asks the server for the download size. For an existing install it also
 * downloads the site's update history and compares it line by line with the local copy to decide
 * whether an update is needed. The Yes button then stores first-install settings, creates the
 * folders and starts an asynchronous download; its progress and completion handlers fill the
 * status labels, clear the old program files, extract the zip and add a desktop shortcut. The
 * steps share state through fields and through the button captions, which the click handlers test.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;

using System.Diagnostics;
using System.Windows.Forms;

using Microsoft.Win32;  //for registry stuff
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO.Compression;

namespace updateChecker
{
    /// <summary>
    /// A single form holds all the installer logic; the fields below carry state between
    /// Program_Shown, the click handlers and the download callbacks.
    /// </summary>
    class UpdateChecker : Form
    {
        private Button btnUpdateYes;
        private Button btnUpdateNo;
        private Label lblTitle;



        private Label lblUpdateStatus;
        private Label lblUpdateStatusResult;

        private Label lblProgLocation;
        private Label lblProgLocText;

        private Label lblDBLocation;
        private Label lblDBLocationText;

        private Button btnChangeProgLoc;
        private Button btnChangeDBLoc;

        /// <summary>
        /// Set by RegistryRead: true when the registry key is absent. Program_Shown and
        /// btnUpdateYes_Click read it to choose the install path or the update path.
        /// </summary>
        private bool firstTimeInstall;

        private Label lblInstallStatus;
        private ProgressBar progressBar1;
        private Label lblDLSpeedResult;
        private Label lblFilesize;
        private Label lblDLFileSizeResult;

        /// <summary>
        /// Assigned in btnUpdateYes_Click just before the download starts, and read later by the
        /// completion handler to find the zip to extract.
        /// </summary>
        private string zipFolder;
        private GroupBox gbDownloadStatus;
        private Label lblDLEstTimeREmain;
        private Label lblDLSpeed;
        private Label lblDLRemaining;
        private Label lblDLsofar;
        private Label lblDLPercentage;
        private Label lblSecondsElapsed;
        private Label lblDLDLRemainingResult;
        private Label lblDLDLsofarResult;
        private Label lblDLpercentResult;
        private Label lblDLTimeRemainResult;
        private Label lblDLTimeElapsedResult;
        private Button btnUninstall;
        private GroupBox gbVersionBox;
        private Label lblVersionLatest;
        private Label lblVersionCurrent;
        /// <summary>
        /// Static so Main can set it before the form exists; it is also passed on as a launch
        /// argument, so dev mode survives a relaunch.
        /// </summary>
        public static bool devmode = false;
        /// <summary>
        /// Filled from the Content-Length response header in Program_Shown; it stays 0 if that
        /// request fails, and the progress byte figures are then all 0.
        /// </summary>
        private long bytes_total = 0;
        /// <summary>
        /// Defaults under the roaming AppData folder; RegistryRead replaces both paths when
        /// settings exist, and the change buttons can replace them before install.
        /// </summary>
        String InstallPathProgram = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\filmbrowser";
        String InstallPathDatabase = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\filmbrowser_database";
        /// <summary>
        /// One shared client serves the size request in Program_Shown and the real download, and it
        /// carries the progress and completion handlers.
        /// </summary>
        WebClient webClient1 = new WebClient();
        /// <summary>
        /// Started when the download begins; the progress handler reads it for elapsed time and
        /// speed.
        /// </summary>
        Stopwatch stopwatch1 = new Stopwatch();
        TimeSpan timespan1 = new TimeSpan();
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

        UpdateChecker()
        {
            InitializeComponent();
           
        }



        [STAThread]
        static void Main(string[] args)
        {
            // Any argument at all turns on dev mode; the value itself is only echoed to the
            // console.
            if(args.Length > 0)
            {
             
                Console.WriteLine(args [0]);
                devmode = true;
            }
            Application.EnableVisualStyles();
            Application.Run(new UpdateChecker());


        }
        /// <summary>
        /// Runs on the form's Shown event, so the window is already visible while the network and
        /// file checks run. It must run before the buttons are used, because it sets the paths, the
        /// first-install flag and the button captions that the click handlers depend on.
        /// </summary>
        private void Program_Shown(object sender, EventArgs e)
        {
            Console.WriteLine("================== BEGIN ==========================");
            Console.WriteLine("loc" + InstallPathDatabase);
            if (devmode)
            {
                this.Text = "FilmBrowser updator - dev mode";
            }
            else
            {
                this.Text = "FilmBrowser updator";
            }
            // Must come before the labels are filled, since it may replace both install paths with
            // the stored ones.
            RegistryRead();
            lblProgLocText.Text = InstallPathProgram;
            lblDBLocationText.Text = InstallPathDatabase;
      


            String filenameToDl;
 
            if (devmode)
            {
                filenameToDl = "http://downloads.example/files/dummyfile.xyz";
            }
            else
            {
                filenameToDl = "http://downloads.example/files/FilmBrowser.zip";
            }

            try
            {
                // Opening the stream is enough to receive the response headers; only the size
                // header is read, and any failure here just leaves the size unknown.
                webClient1.OpenRead(filenameToDl);
                // Convert.ToInt64 turns a missing header (null) into 0.
                bytes_total = Convert.ToInt64(webClient1.ResponseHeaders["Content-Length"]);
                lblDLFileSizeResult.Text =formatBytes(bytes_total);
            }
            catch (Exception ex )
            {
                Console.WriteLine("fail!");
                Console.WriteLine(ex.Message);
            }

            if (firstTimeInstall){
                btnUpdateYes.Text = "Install";
                btnUpdateNo.Text = "Exit";
                lblUpdateStatusResult.Text = "First time install";
                lblUpdateStatusResult.ForeColor = Color.Green;

                btnUninstall.Visible = false;
                gbVersionBox.Visible = false;
            }
            else
            {
                Console.WriteLine("Checking for updates");
                Console.WriteLine("exe: " + Assembly.GetEntryAssembly().Location);
                lblProgLocText.Text = InstallPathProgram;
                lblDBLocationText.Text = InstallPathDatabase;

                // An existing install keeps its stored locations, so folder changes are only
                // allowed on a first install.
                btnChangeDBLoc.Enabled = false;
                btnChangeProgLoc.Enabled = false;


                try
                {
                    Console.WriteLine("Attempting Downloading UpdateHistory.txt from site");
                    var Url = "http://downloads.example/files/UpdateHistory.txt";

                    using (var client = new WebClient())
                    {


                        // Written next to the local history file so the two can be compared; a
                        // failed download is only logged, and the comparison below then treats the
                        // update as required.
                        client.DownloadFile(Url, InstallPathProgram + "\\UpdateHistorySite.txt");
                        
                    }
                    
                }
                catch (Exception ex)
                {
                    Console.WriteLine("fail!");
                    Console.WriteLine(ex.Message);
                }




                // Stays false unless both files exist and every line matches, in order.
                bool areAllEqual = false;


                String textLocal = InstallPathProgram + "\\UpdateHistory.txt";
                String textSite = InstallPathProgram + "\\UpdateHistorySite.txt";

                if (File.Exists(textLocal) && File.Exists(textSite))
                {
                    Console.WriteLine("comparing update files: ");
                    Console.WriteLine("Local  :" + InstallPathProgram + "\\UpdateHistory.txt");
                    Console.WriteLine("Remote :" + InstallPathProgram + "\\UpdateHistorySite.txt");
                    areAllEqual = File.ReadLines(textLocal).SequenceEqual(File.ReadLines(textSite));
                }
                
                // Both version strings are for display only; the update decision rests on the
                // full-file comparison, not on these values.
                string currentVersion =getLatestVersionString(InstallPathProgram + "\\UpdateHistory.txt");

                Console.WriteLine("Local  version: " + currentVersion);
                string siteVersion = getLatestVersionString(InstallPathProgram + "\\UpdateHistorySite.txt");
                Console.WriteLine("Latest version: " + siteVersion);

                lblVersionCurrent.Text = "Current :" + currentVersion;
                lblVersionLatest.Text = "Newest :" + siteVersion;

                // After the flip the flag means "update required". If either history file is
                // missing, it started as false and becomes true, so a missing local history always
                // asks for an update.
                areAllEqual = !areAllEqual;
                Console.WriteLine("Update required = " + areAllEqual);
                                    

               
                Console.WriteLine("exe: " + Assembly.GetEntryAssembly().Location);
                Console.WriteLine("reg: " + InstallPathProgram + "\\updator\\updateChecker.exe");

                bool running_locally;

                // Plain string equality, so a path that differs only in letter case or separator
                // counts as not running from the install folder.
                if (Assembly.GetEntryAssembly().Location == InstallPathProgram + "\\updator\\updateChecker.exe") running_locally = true;
                else running_locally = false; 

                Console.WriteLine("running local = " + running_locally);

                if (running_locally)
                {
                    // An update clears and re-extracts the updater subfolder, and Windows will not
                    // delete a running executable, so the updater first copies itself to a temp
                    // folder and restarts from there.
                    if (areAllEqual)
                    {
                        Console.WriteLine("Running on default updator path AND an update is available, so relaunching");
                        String updateFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\tempInstallerFolder";
                        Directory.CreateDirectory(updateFolder);
                        // The folder was just created if it was missing; clearing it stops
                        // File.Copy from failing on files left by an earlier run.
                        cleanOutDirectory(updateFolder);
                        Console.WriteLine("Copying update files to temp folder");

                        foreach (var file in Directory.GetFiles(InstallPathProgram + "\\updator"))
                            File.Copy(file, Path.Combine(updateFolder, Path.GetFileName(file)));

                        Console.WriteLine("Starting temp updator at:");
                        String lauchParam = "";
                        if (devmode) lauchParam = "dev";
                        Console.WriteLine(updateFolder + "\\updateChecker.exe" + lauchParam);
                        Console.WriteLine("dev = " + devmode);
                        // The "dev" argument carries dev mode over to the copy, whose own Main
                        // sees a non-empty argument list.
                        Process.Start(updateFolder + "\\updateChecker.exe",lauchParam );

                        Console.WriteLine("Closing this updator");
                        
                        // Close does not leave this method, so the status labels below are still
                        // set before the form goes away.
                        Close();

                    }
                }


                if (areAllEqual)
                {
                    lblUpdateStatusResult.Text = "Update Available";
                    lblUpdateStatusResult.ForeColor = Color.Red;
                }
                else
                {
                    Console.WriteLine("software up to date, launching");
                    lblInstallStatus.Text = "Update check: Program is up to date";
                    btnUpdateYes.Text = "Launch Filmbrowser";
                    btnUpdateNo.Text = "Exit";
                    lblUpdateStatusResult.Text = "software up to date";
                    lblUpdateStatusResult.ForeColor = Color.Green;


                    Console.WriteLine("devmode: " + devmode);
                    // Outside dev mode an up-to-date install launches the main program at once and
                    // this form closes.
                    if (!devmode)
                    {
                        LaunchMainProgram();
                    }
                }

            }
     
        }
        
        /// <summary>
        /// Returns the text after the marker phrase on the last line that contains it, or "unknown"
        /// when the file is missing or no line matches. Replace strips the phrase wherever it
        /// appears in that line, not just at the start.
        /// </summary>
        public string getLatestVersionString( String file)
        {
            String latestVersionString = "unknown"; 
           if(File.Exists(file))
            {

                string[] allLines = File.ReadAllLines(file);

                foreach(var line in allLines)
                {

                    if (line.Contains("Latest version packaged at "))
                    {
                        latestVersionString = line.Replace("Latest version packaged at ", "");
                        
                    }
                }


            }


            
            return latestVersionString;

        }

        /// <summary>
        /// Divides by 1024 until the value drops below 1024 or reaches TB, then prints up to two
        /// decimals. Example: 1,536,000 becomes 1500 and then about 1.4648, so the result is "1.46
        /// MB"; 1023 gives "1023 Bytes".
        /// </summary>
        public string formatBytes(double bytesize)
        {
            string[] sizes = { "Bytes", "KB", "MB", "GB", "TB" };
            int order = 0;
            while (bytesize >= 1024 && order < sizes.Length - 1)
            {
                order++;
                bytesize = bytesize / 1024;
            }
            return String.Format("{0:0.##} {1}", bytesize, sizes[order]);
        }


       

        /// <summary>
        /// The key's presence alone decides first install versus update. The installFolder and
        /// dataFolder values are expected under it, since the first-install branch of
        /// btnUpdateYes_Click writes them together.
        /// </summary>
        public void RegistryRead()
        {
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("SOFTWARE\\FilmBrowser");

            if (rk != null)
            {
                Console.WriteLine("Reg settings present");
                firstTimeInstall = false;
                lblInstallStatus.Text = "Update check";

                InstallPathProgram = rk.GetValue("installFolder").ToString();
                InstallPathDatabase = rk.GetValue("dataFolder").ToString();

            }
            else
            {
                Console.WriteLine("no reg settings - first install time ");
                firstTimeInstall = true;
                lblInstallStatus.Text = "First time install";

            }


        }

        /// <summary>
        /// Saves the form's current size under the same key, creating the key if it does not exist
        /// yet.
        /// </summary>
        private void registryWrite(object sender, FormClosingEventArgs e)
        {
            Console.WriteLine("Closing at " + this.Width + " by " + this.Height);
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("SOFTWARE\\FilmBrowser");
            rk.SetValue("Width", this.Width);
            rk.SetValue("Height", this.Height);
            rk.Close();



        }


        private void btnChangeProgLoc_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.RootFolder = System.Environment.SpecialFolder.Desktop;
            fbd.Description = "This is the browser dialog box";

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // A fixed subfolder name is appended, so the chosen folder gets a child folder
                // rather than being used directly; its contents are later cleared on update.
                InstallPathProgram = fbd.SelectedPath + "\\FilmBrowser";
                lblProgLocText.Text = InstallPathProgram;
            }

        }

        private void btnChangeDBLoc_Click(object sender, EventArgs e)
        {
           using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            { 
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    // As with the program folder, a fixed subfolder is appended to the selected
                    // path.
                    InstallPathDatabase = fbd.SelectedPath +  "\\FilmBrowserDatabase";
                    lblDBLocationText.Text = InstallPathDatabase;
                }


            }
        }

        /// <summary>
        /// Starts the installed main executable, passing "dev" when in dev mode, then closes this
        /// form. Process.Start throws if the executable is missing.
        /// </summary>
        private void LaunchMainProgram()
        {
            Console.WriteLine("Starting filmbrowser");
            String lauchParam = "";
            if (devmode) lauchParam = "dev";
            Process.Start(InstallPathProgram + "\\filmbrowser6.exe",lauchParam);
            Console.WriteLine("Closing updator");
            Close();
        }

        private void btnUninstall_Click(object sender, EventArgs e)
        {
            // The /c switch makes cmd run the script from the install's updater folder and then
            // exit; quotes keep paths with spaces intact.
            String parms = " /c \"" +  InstallPathProgram + "\\updator\\CTRL_uninstall.cmd\"";
            Process.Start("cmd.exe",   parms) ;
            Console.WriteLine("Closing updator");
            Close();
        }

        /// <summary>
        /// Does three jobs depending on the caption Program_Shown set: launch, first install or
        /// update.
        /// </summary>
        private void btnUpdateYes_Click(object sender, EventArgs e)
        {

            // The update deletes the program folder's contents, so the data folder must not sit
            // inside it. The trailing backslash keeps sibling names apart: with program C:\P, the
            // path C:\P\DB is rejected but C:\PData is allowed.
            if (InstallPathDatabase.Contains(InstallPathProgram +"\\"))
            {
                MessageBox.Show("Database folder cannot be inside the program folder");

            }
            else
            {
                String zipfilename = "FilmBrowser.zip";
             
                // The caption is the only signal left by the up-to-date branch of Program_Shown.
                if (btnUpdateYes.Text == "Launch Filmbrowser")
                {
                    LaunchMainProgram();
                }
                else
                {
                    if (firstTimeInstall)
                    {
                        lblUpdateStatusResult.Text = "Setting registry settings";
                        // Refresh repaints at once, since the handler keeps the UI thread busy
                        // until it returns.
                        lblUpdateStatusResult.Refresh();
                        // These values are what RegistryRead looks for on the next run, so after
                        // this the program is no longer treated as a first install.
                        RegistryKey rk = Registry.CurrentUser.CreateSubKey("SOFTWARE\\FilmBrowser");
                
                        rk.SetValue("Width", 1200);
                        rk.SetValue("Height", 800);
                        rk.SetValue("dataBaseName", "MovieDataBase");


                        rk.SetValue("dataFolder", InstallPathDatabase);
                        rk.SetValue("installFolder", InstallPathProgram);
          
                        rk.Close();
              


                    }

                    btnChangeProgLoc.Enabled = false; 
                    btnChangeDBLoc.Enabled = false;

                    lblUpdateStatusResult.Text = "Creating install folders";
                    lblUpdateStatusResult.Refresh();

                    Console.WriteLine("Installing / updating to ");
                    Console.WriteLine(InstallPathProgram);
                    Console.WriteLine(InstallPathDatabase);


                    Console.WriteLine("Creating folders");

                    System.IO.Directory.CreateDirectory(InstallPathProgram);
                    System.IO.Directory.CreateDirectory(InstallPathDatabase);

                    //this is where actor pics go
                    System.IO.Directory.CreateDirectory(InstallPathDatabase + "\\ActorPics");

                    //this is where  film posters go
                    System.IO.Directory.CreateDirectory(InstallPathDatabase + "\\FilmPosters");



                    // Stays disabled until the completion handler succeeds, so the download cannot
                    // be started twice from the button.
                    btnUpdateYes.Enabled = false;


                    zipFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\filmbrowserZip\\";

                    System.IO.Directory.CreateDirectory(zipFolder);


                    if (devmode)
                    {
                        Console.WriteLine("bypassing download , copying zip from publish folder");
                        // In dev mode the real zip is copied in locally and only a placeholder
                        // file is downloaded, so the download path is still exercised; the
                        // completion handler then switches back to the zip's name.
                        cleanOutDirectory(zipFolder);
                        System.IO.File.Copy(@"Y:\Source\Filmbrowser6\bin\Debug\publish\FilmBrowser.zip", zipFolder + "FilmBrowser.zip");
                        zipfilename = "dummyfile.xyz";
                    }

                    var Url = "http://downloads.example/files/" + zipfilename;

                    Console.WriteLine("");
                    Console.WriteLine("Downloading main file: " + zipfilename + "\n from " + Url + "\n to " + zipFolder + zipfilename);




                    lblUpdateStatusResult.Text = "Downloading zip file";
                    //  Start the stopwatch which we will be using 
                    // to calculate the download speed
                    stopwatch1.Start();


                    // Start downloading the file
                    webClient1.DownloadFileAsync(new System.Uri(Url), zipFolder + zipfilename);


                }


                // Updates the bar on every event, but fills the text figures only once at least a
                // second has passed, so the rate estimates have some time behind them.
                webClient1.DownloadProgressChanged += delegate (object s, DownloadProgressChangedEventArgs ex)
                {
                    progressBar1.Value = ex.ProgressPercentage;
                    progressBar1.Refresh();
                    if (stopwatch1.ElapsedMilliseconds >= 1000)
                    {
                        try
                        {


                            // ElapsedMilliseconds is a long, so the division truncates to whole
                            // seconds before the float conversion.
                            float secondsElapsed = stopwatch1.ElapsedMilliseconds / 1000;
                            lblDLTimeElapsedResult.Text = secondsElapsed.ToString() + " seconds";
                            lblDLTimeElapsedResult.Refresh();

                            
                            // Rate per percent times the percent left. Example: 10 s at 25% gives
                            // 0.4 s per percent, and 75 remaining percent gives 30 s.
                            float timeper = secondsElapsed / ex.ProgressPercentage;

                            
                            int pcntremain = 100 - ex.ProgressPercentage;

                            
                            float timeremain = timeper * pcntremain;
                     
                            int iTime = (int)Math.Round(timeremain);

                            lblDLTimeRemainResult.Text = iTime.ToString() + " seconds";

                            lblDLTimeRemainResult.Refresh();




                            lblDLpercentResult.Text = ex.ProgressPercentage.ToString() + " %";
                            lblDLpercentResult.Refresh();


                            // Bytes are estimated from the percentage with integer division first.
                            // Example: 250,000 total at 40% gives 2,500 × 40 = 100,000.
                            lblDLDLsofarResult.Text = formatBytes(bytes_total /100 * ex.ProgressPercentage );
                            lblDLDLsofarResult.Refresh();


                            lblDLDLRemainingResult.Text = formatBytes(bytes_total - (bytes_total / 100 * ex.ProgressPercentage));
                            lblDLDLRemainingResult.Refresh();

                            // Uses the precise TotalSeconds here, unlike the truncated elapsed
                            // value above.
                            lblDLSpeedResult.Text = formatBytes(bytes_total / 100 * ex.ProgressPercentage / stopwatch1.Elapsed.TotalSeconds)  + "  per second";
                        }
                        catch
                        {
                            // Any exception in these updates is only logged; the labels keep their
                            // last values.
                            Console.WriteLine("Error on progress calcs, probly div by 0 ");
                        }
                    }
                };

               
                webClient1.DownloadFileCompleted += delegate (object s, AsyncCompletedEventArgs ex)
                {
                    //in dev mode the zip is the published one, only the dummy file is downloaded
                    if (!devmode && (ex.Error != null || ex.Cancelled))
                    {
                        Console.WriteLine("Download failed, installed files left as they are");
                        Console.WriteLine(ex.Error?.Message);
                        lblUpdateStatusResult.Text = "download failed";
                        return;
                    }
                    Console.WriteLine("Download complete");
                    // Resets the name captured by this closure, so in dev mode the copied zip is
                    // extracted rather than the placeholder.
                    zipfilename = "FilmBrowser.zip";

                    progressBar1.Visible = false;





                    // Only reached after a successful download; on failure the early return leaves
                    // the button disabled.
                    btnUpdateYes.Enabled = true;

                    Console.WriteLine("Installing to " + InstallPathProgram);

                    lblUpdateStatusResult.Text = "deleting old files...";
                    lblUpdateStatusResult.Refresh();

                    // Only files directly in the program folder are removed here; the fixed
                    // subfolders are cleared below, and any other subfolders stay.
                    string[] allfiles = System.IO.Directory.GetFiles(InstallPathProgram);
                    Console.WriteLine("Deleting files in " + InstallPathProgram);

                    foreach (string file in allfiles)
                    {
                        File.Delete(file);
                    }
                    try
                    {


                        Console.WriteLine("Deleting files in " + InstallPathProgram + "/statusPics");
                        // cleanOutDirectory skips missing folders, so a first install with no
                        // subfolders passes through.
                        cleanOutDirectory(InstallPathProgram + "/statusPics");

                        Console.WriteLine("Deleting files in " + InstallPathProgram + "/x64");
                        cleanOutDirectory(InstallPathProgram + "/x64");

                        Console.WriteLine("Deleting files in " + InstallPathProgram + "/x86");
                        cleanOutDirectory(InstallPathProgram + "/x86");

                        Console.WriteLine("Deleting files in " + InstallPathProgram + "/updator");
                        cleanOutDirectory(InstallPathProgram + "/updator");
                    }
                    catch(Exception cleanOutEx)
                    {
                        // Clear-out errors are reported and skipped, so extraction still runs over
                        // whatever remains.
                        MessageBox.Show("oops , error , lets carry on ..");
                        Console.WriteLine(cleanOutEx.ToString());
                    }


                    lblUpdateStatusResult.Text = "unzipping file..." + zipfilename;
                    Console.WriteLine("unzipping file..." + zipfilename);
                    lblUpdateStatusResult.Refresh();

                    // This overload throws if a file to be extracted already exists, which is why
                    // the old files and subfolders are removed first.
                    ZipFile.ExtractToDirectory(zipFolder + zipfilename, InstallPathProgram);

                    lblUpdateStatusResult.Text = "file unzipped...";
                    lblUpdateStatusResult.Refresh();

                    lblUpdateStatusResult.Text = "Creating shortcut on desktop...";
                    lblUpdateStatusResult.Refresh();

                            //create shortcut on desktop
                    Console.WriteLine("working dir: " + InstallPathProgram);
                    // The shortcut points at the updater, so opening it runs the update check
                    // before the main program starts.
                    var linkPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "FilmBrowser.lnk");
                    try
                    {
                            // Path.Combine returns its second argument unchanged when that
                            // argument is rooted, so the target is the installed updater path.
                            // Failures only reach the console.
                            Shortcut.Create(linkPath,
                                                  Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), InstallPathProgram + "\\updator\\updatechecker.exe"),
                                                  null,
                                                  InstallPathProgram + "\\updator\\",
                                                  "Open FilmBrowser",
                                                  "Ctrl+Shift+F",
                                                  null);
                    }
                    catch (Exception shortcutEx)
                    {
                        Console.WriteLine("fail!");
                        Console.WriteLine(shortcutEx.Message);
                    }


                    lblUpdateStatusResult.Text = "done";
                    lblUpdateStatusResult.Refresh();


                        if (!devmode)
                        {
                            LaunchMainProgram();
                        }
                        else
                        {
                            Console.WriteLine("would launch main prog , but waiting cos dev mode ");
                        }



                    };

            }




        }

        /// <summary>
        /// Deletes the folder recursively and recreates it empty; a folder that does not exist is
        /// left absent, not created.
        /// </summary>
        public void cleanOutDirectory(String foldername)
        {
            if (System.IO.Directory.Exists(foldername))
            {
                System.IO.DirectoryInfo di = new DirectoryInfo(foldername);

                di.Delete(true);
                System.IO.Directory.CreateDirectory(foldername);

            }


        }





        /// <summary>
        /// Makes .lnk shortcuts through the shell's late-bound COM object. Both static fields are
        /// set up on first use of the class, so a failure to create the shell object shows up as an
        /// exception from Create, which the caller catches and logs.
        /// </summary>
        public class Shortcut
        {
            static Type m_type = Type.GetTypeFromProgID("WScript.Shell");
            static object m_shell = Activator.CreateInstance(m_type);




            /// <summary>
            /// Create casts the late-bound shortcut object to this interface and sets its
            /// properties through it. The dispatch IDs on the members are what the calls bind by,
            /// so they must match the COM object's members.
            /// </summary>
            [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
            private interface IWshShortcut
            {
                // Methods:
                [TypeLibFunc(TypeLibFuncFlags.FHidden)]
                [DispId(0x07d0)]
                void Load([In, MarshalAs(UnmanagedType.BStr)] string PathLink);
                [DispId(0x07d1)]
                void Save();

                // Properties:


                [DispId(0)]
                string FullName
                {
                    [DispId(0)]
                    [return: MarshalAs(UnmanagedType.BStr)]
                    get;
                }
                [DispId(0x03e8)]
                string Arguments
                {
                    [DispId(0x03e8)]
                    [return: MarshalAs(UnmanagedType.BStr)]
                    get;
                    [DispId(0x03e8)]
                    [param: In, MarshalAs(UnmanagedType.BStr)]
                    set;
                }
                [DispId(0x03e9)]
                string Description
                {
                    [DispId(0x03e9)]
                    [return: MarshalAs(UnmanagedType.BStr)]
                    get;
                    [DispId(0x03e9)]
                    [param: In, MarshalAs(UnmanagedType.BStr)]
                    set;
                }
                [DispId(0x03ea)]
                string Hotkey
                {
                    [DispId(0x03ea)]
                    [return: MarshalAs(UnmanagedType.BStr)]
                    get;
                    [DispId(0x03ea)]
                    [param: In, MarshalAs(UnmanagedType.BStr)]
                    set;
                }
                [DispId(0x03eb)]
                string IconLocation
                {
                    [DispId(0x03eb)]
                    [return: MarshalAs(UnmanagedType.BStr)]
                    get;
                    [DispId(0x03eb)]
                    [param: In, MarshalAs(UnmanagedType.BStr)]
                    set;
                }
                [DispId(0x03ec)]
                string RelativePath
                {
                    [DispId(0x03ec)]
                    [param: In, MarshalAs(UnmanagedType.BStr)]
                    set;
                }
                [DispId(0x03ed)]
                string TargetPath
                {
                    [DispId(0x03ed)]
                    [return: MarshalAs(UnmanagedType.BStr)]
                    get;
                    [DispId(0x03ed)]
                    [param: In, MarshalAs(UnmanagedType.BStr)]
                    set;
                }
                [DispId(0x03ee)]
                int WindowStyle
                {
                    [DispId(0x03ee)]
                    get;
                    [DispId(0x03ee)]
                    [param: In]
                    set;
                }
                [DispId(0x03ef)]
                string WorkingDirectory
                {
                    [DispId(0x03ef)]
                    [return: MarshalAs(UnmanagedType.BStr)]
                    get;
                    [DispId(0x03ef)]
                    [param: In, MarshalAs(UnmanagedType.BStr)]
                    set;
                }
            }

            /// <summary>
            /// Nothing reaches disk until Save. The icon is only set when a path is given, so null
            /// keeps the target's own icon.
            /// </summary>
            public static void Create(string fileName, string targetPath, string arguments, string workingDirectory, string description, string hotkey, string iconPath)
            {
                var shortcut = (IWshShortcut)m_type.InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, m_shell, new object[] { fileName });
                shortcut.Description = description;
                shortcut.Hotkey = hotkey;
                shortcut.TargetPath = targetPath;
                shortcut.WorkingDirectory = workingDirectory;
                shortcut.Arguments = arguments;
                if (!string.IsNullOrEmpty(iconPath))
                    shortcut.IconLocation = iconPath;
                shortcut.Save();
            }
        }

        /// <summary>
        /// "Exit" is the caption set on first install and when up to date; otherwise the button
        /// still has its designer caption and launches the installed version without updating.
        /// </summary>
        private void btnUpdateNo_Click(object sender, EventArgs e)
        {
            if(btnUpdateNo.Text == "Exit")
            { 
                Close();
            }else
            {
                LaunchMainProgram();
            }



        }

        /// <summary>
        /// Designer layout and event wiring. It hooks Shown to Program_Shown, which starts all the
        /// checks, so this must run in the constructor before the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnUpdateNo = new System.Windows.Forms.Button();
            this.btnUpdateYes = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblUpdateStatus = new System.Windows.Forms.Label();
            this.lblUpdateStatusResult = new System.Windows.Forms.Label();
            this.lblProgLocation = new System.Windows.Forms.Label();
            this.lblProgLocText = new System.Windows.Forms.Label();
            this.lblDBLocation = new System.Windows.Forms.Label();
            this.lblDBLocationText = new System.Windows.Forms.Label();
            this.btnChangeProgLoc = new System.Windows.Forms.Button();
            this.btnChangeDBLoc = new System.Windows.Forms.Button();
            this.lblInstallStatus = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblDLSpeedResult = new System.Windows.Forms.Label();
            this.lblFilesize = new System.Windows.Forms.Label();
            this.lblDLFileSizeResult = new System.Windows.Forms.Label();
            this.gbDownloadStatus = new System.Windows.Forms.GroupBox();
            this.lblDLEstTimeREmain = new System.Windows.Forms.Label();
            this.lblDLSpeed = new System.Windows.Forms.Label();
            this.lblDLRemaining = new System.Windows.Forms.Label();
            this.lblDLsofar = new System.Windows.Forms.Label();
            this.lblDLPercentage = new System.Windows.Forms.Label();
            this.lblSecondsElapsed = new System.Windows.Forms.Label();
            this.lblDLDLRemainingResult = new System.Windows.Forms.Label();
            this.lblDLDLsofarResult = new System.Windows.Forms.Label();
            this.lblDLpercentResult = new System.Windows.Forms.Label();
            this.lblDLTimeRemainResult = new System.Windows.Forms.Label();
            this.lblDLTimeElapsedResult = new System.Windows.Forms.Label();
            this.btnUninstall = new System.Windows.Forms.Button();
            this.gbVersionBox = new System.Windows.Forms.GroupBox();
            this.lblVersionLatest = new System.Windows.Forms.Label();
            this.lblVersionCurrent = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbDownloadStatus.SuspendLayout();
            this.gbVersionBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnUpdateNo
            // 
            this.btnUpdateNo.Location = new System.Drawing.Point(404, 337);
            this.btnUpdateNo.Name = "btnUpdateNo";
            this.btnUpdateNo.Size = new System.Drawing.Size(135, 23);
            this.btnUpdateNo.TabIndex = 0;
            this.btnUpdateNo.Text = "Launch current version";
            this.btnUpdateNo.UseVisualStyleBackColor = true;
            this.btnUpdateNo.Click += new System.EventHandler(this.btnUpdateNo_Click);
            // 
            // btnUpdateYes
            // 
            this.btnUpdateYes.Location = new System.Drawing.Point(545, 337);
            this.btnUpdateYes.Name = "btnUpdateYes";
            this.btnUpdateYes.Size = new System.Drawing.Size(118, 23);
            this.btnUpdateYes.TabIndex = 1;
            this.btnUpdateYes.Text = "Update";
            this.btnUpdateYes.UseVisualStyleBackColor = true;
            this.btnUpdateYes.Click += new System.EventHandler(this.btnUpdateYes_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(49, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(516, 25);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Filmbrowser (tm) Installer / Update checker - o- matic";
            // 
            // lblUpdateStatus
            // 
            this.lblUpdateStatus.AutoSize = true;
            this.lblUpdateStatus.Location = new System.Drawing.Point(49, 342);
            this.lblUpdateStatus.Name = "lblUpdateStatus";
            this.lblUpdateStatus.Size = new System.Drawing.Size(78, 13);
            this.lblUpdateStatus.TabIndex = 3;
            this.lblUpdateStatus.Text = "Update Status:";
            // 
            // lblUpdateStatusResult
            // 
            this.lblUpdateStatusResult.AutoSize = true;
            this.lblUpdateStatusResult.Location = new System.Drawing.Point(144, 342);
            this.lblUpdateStatusResult.Name = "lblUpdateStatusResult";
            this.lblUpdateStatusResult.Size = new System.Drawing.Size(51, 13);
            this.lblUpdateStatusResult.TabIndex = 4;
            this.lblUpdateStatusResult.Text = "unknown";
            // 
            // lblProgLocation
            // 
            this.lblProgLocation.AutoSize = true;
            this.lblProgLocation.Location = new System.Drawing.Point(49, 87);
            this.lblProgLocation.Name = "lblProgLocation";
            this.lblProgLocation.Size = new System.Drawing.Size(93, 13);
            this.lblProgLocation.TabIndex = 5;
            this.lblProgLocation.Text = "Program Location:";
            // 
            // lblProgLocText
            // 
            this.lblProgLocText.AutoSize = true;
            this.lblProgLocText.Location = new System.Drawing.Point(163, 87);
            this.lblProgLocText.Name = "lblProgLocText";
            this.lblProgLocText.Size = new System.Drawing.Size(0, 13);
            this.lblProgLocText.TabIndex = 6;
            // 
            // lblDBLocation
            // 
            this.lblDBLocation.AutoSize = true;
            this.lblDBLocation.Location = new System.Drawing.Point(49, 114);
            this.lblDBLocation.Name = "lblDBLocation";
            this.lblDBLocation.Size = new System.Drawing.Size(89, 13);
            this.lblDBLocation.TabIndex = 7;
            this.lblDBLocation.Text = "Film Info Storage ";
            // 
            // lblDBLocationText
            // 
            this.lblDBLocationText.AutoSize = true;
            this.lblDBLocationText.Location = new System.Drawing.Point(163, 114);
            this.lblDBLocationText.Name = "lblDBLocationText";
            this.lblDBLocationText.Size = new System.Drawing.Size(0, 13);
            this.lblDBLocationText.TabIndex = 8;
            // 
            // btnChangeProgLoc
            // 
            this.btnChangeProgLoc.Location = new System.Drawing.Point(588, 77);
            this.btnChangeProgLoc.Name = "btnChangeProgLoc";
            this.btnChangeProgLoc.Size = new System.Drawing.Size(75, 23);
            this.btnChangeProgLoc.TabIndex = 9;
            this.btnChangeProgLoc.Text = "change";
            this.btnChangeProgLoc.UseVisualStyleBackColor = true;
            this.btnChangeProgLoc.Click += new System.EventHandler(this.btnChangeProgLoc_Click);
            // 
            // btnChangeDBLoc
            // 
            this.btnChangeDBLoc.Location = new System.Drawing.Point(588, 118);
            this.btnChangeDBLoc.Name = "btnChangeDBLoc";
            this.btnChangeDBLoc.Size = new System.Drawing.Size(75, 23);
            this.btnChangeDBLoc.TabIndex = 10;
            this.btnChangeDBLoc.Text = "change";
            this.toolTip1.SetToolTip(this.btnChangeDBLoc, "This is where the program will store information about your films,\r\n NOT the loca" +
        "tion of your collection\r\n");
            this.btnChangeDBLoc.UseVisualStyleBackColor = true;
            this.btnChangeDBLoc.Click += new System.EventHandler(this.btnChangeDBLoc_Click);
            // 
            // lblInstallStatus
            // 
            this.lblInstallStatus.AutoSize = true;
            this.lblInstallStatus.Location = new System.Drawing.Point(54, 54);
            this.lblInstallStatus.Name = "lblInstallStatus";
            this.lblInstallStatus.Size = new System.Drawing.Size(67, 13);
            this.lblInstallStatus.TabIndex = 11;
            this.lblInstallStatus.Text = "Install Status";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(6, 158);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(278, 23);
            this.progressBar1.TabIndex = 12;
            // 
            // lblDLSpeedResult
            // 
            this.lblDLSpeedResult.AutoSize = true;
            this.lblDLSpeedResult.Location = new System.Drawing.Point(158, 110);
            this.lblDLSpeedResult.Name = "lblDLSpeedResult";
            this.lblDLSpeedResult.Size = new System.Drawing.Size(22, 13);
            this.lblDLSpeedResult.TabIndex = 14;
            this.lblDLSpeedResult.Text = "tbc";
            // 
            // lblFilesize
            // 
            this.lblFilesize.AutoSize = true;
            this.lblFilesize.Location = new System.Drawing.Point(14, 16);
            this.lblFilesize.Name = "lblFilesize";
            this.lblFilesize.Size = new System.Drawing.Size(47, 13);
            this.lblFilesize.TabIndex = 15;
            this.lblFilesize.Text = "File size:";
            // 
            // lblDLFileSizeResult
            // 
            this.lblDLFileSizeResult.AutoSize = true;
            this.lblDLFileSizeResult.Location = new System.Drawing.Point(159, 16);
            this.lblDLFileSizeResult.Name = "lblDLFileSizeResult";
            this.lblDLFileSizeResult.Size = new System.Drawing.Size(22, 13);
            this.lblDLFileSizeResult.TabIndex = 16;
            this.lblDLFileSizeResult.Text = "tbc";
            // 
            // gbDownloadStatus
            // 
            this.gbDownloadStatus.Controls.Add(this.lblDLEstTimeREmain);
            this.gbDownloadStatus.Controls.Add(this.lblDLSpeed);
            this.gbDownloadStatus.Controls.Add(this.lblDLRemaining);
            this.gbDownloadStatus.Controls.Add(this.lblDLsofar);
            this.gbDownloadStatus.Controls.Add(this.lblDLPercentage);
            this.gbDownloadStatus.Controls.Add(this.lblSecondsElapsed);
            this.gbDownloadStatus.Controls.Add(this.progressBar1);
            this.gbDownloadStatus.Controls.Add(this.lblDLDLRemainingResult);
            this.gbDownloadStatus.Controls.Add(this.lblDLDLsofarResult);
            this.gbDownloadStatus.Controls.Add(this.lblDLpercentResult);
            this.gbDownloadStatus.Controls.Add(this.lblDLTimeRemainResult);
            this.gbDownloadStatus.Controls.Add(this.lblDLTimeElapsedResult);
            this.gbDownloadStatus.Controls.Add(this.lblDLFileSizeResult);
            this.gbDownloadStatus.Controls.Add(this.lblFilesize);
            this.gbDownloadStatus.Controls.Add(this.lblDLSpeedResult);
            this.gbDownloadStatus.Location = new System.Drawing.Point(52, 142);
            this.gbDownloadStatus.Name = "gbDownloadStatus";
            this.gbDownloadStatus.Size = new System.Drawing.Size(290, 187);
            this.gbDownloadStatus.TabIndex = 17;
            this.gbDownloadStatus.TabStop = false;
            this.gbDownloadStatus.Text = "Download status";
            // 
            // lblDLEstTimeREmain
            // 
            this.lblDLEstTimeREmain.AutoSize = true;
            this.lblDLEstTimeREmain.Location = new System.Drawing.Point(13, 45);
            this.lblDLEstTimeREmain.Name = "lblDLEstTimeREmain";
            this.lblDLEstTimeREmain.Size = new System.Drawing.Size(89, 13);
            this.lblDLEstTimeREmain.TabIndex = 22;
            this.lblDLEstTimeREmain.Text = "Time Remaining: ";
            // 
            // lblDLSpeed
            // 
            this.lblDLSpeed.AutoSize = true;
            this.lblDLSpeed.Location = new System.Drawing.Point(14, 111);
            this.lblDLSpeed.Name = "lblDLSpeed";
            this.lblDLSpeed.Size = new System.Drawing.Size(44, 13);
            this.lblDLSpeed.TabIndex = 21;
            this.lblDLSpeed.Text = "Speed: ";
            // 
            // lblDLRemaining
            // 
            this.lblDLRemaining.AutoSize = true;
            this.lblDLRemaining.Location = new System.Drawing.Point(14, 94);
            this.lblDLRemaining.Name = "lblDLRemaining";
            this.lblDLRemaining.Size = new System.Drawing.Size(106, 13);
            this.lblDLRemaining.TabIndex = 20;
            this.lblDLRemaining.Text = "Download remaining:";
            // 
            // lblDLsofar
            // 
            this.lblDLsofar.AutoSize = true;
            this.lblDLsofar.Location = new System.Drawing.Point(14, 77);
            this.lblDLsofar.Name = "lblDLsofar";
            this.lblDLsofar.Size = new System.Drawing.Size(102, 13);
            this.lblDLsofar.TabIndex = 19;
            this.lblDLsofar.Text = "Downloaded so far: ";
            // 
            // lblDLPercentage
            // 
            this.lblDLPercentage.AutoSize = true;
            this.lblDLPercentage.Location = new System.Drawing.Point(14, 60);
            this.lblDLPercentage.Name = "lblDLPercentage";
            this.lblDLPercentage.Size = new System.Drawing.Size(115, 13);
            this.lblDLPercentage.TabIndex = 18;
            this.lblDLPercentage.Text = "Percentage Complete: ";
            // 
            // lblSecondsElapsed
            // 
            this.lblSecondsElapsed.AutoSize = true;
            this.lblSecondsElapsed.Location = new System.Drawing.Point(14, 29);
            this.lblSecondsElapsed.Name = "lblSecondsElapsed";
            this.lblSecondsElapsed.Size = new System.Drawing.Size(77, 13);
            this.lblSecondsElapsed.TabIndex = 17;
            this.lblSecondsElapsed.Text = "Time Elapsed: ";
            this.lblSecondsElapsed.Click += new System.EventHandler(this.lblSecondsElapsed_Click);
            // 
            // lblDLDLRemainingResult
            // 
            this.lblDLDLRemainingResult.AutoSize = true;
            this.lblDLDLRemainingResult.Location = new System.Drawing.Point(158, 93);
            this.lblDLDLRemainingResult.Name = "lblDLDLRemainingResult";
            this.lblDLDLRemainingResult.Size = new System.Drawing.Size(22, 13);
            this.lblDLDLRemainingResult.TabIndex = 16;
            this.lblDLDLRemainingResult.Text = "tbc";
            // 
            // lblDLDLsofarResult
            // 
            this.lblDLDLsofarResult.AutoSize = true;
            this.lblDLDLsofarResult.Location = new System.Drawing.Point(158, 76);
            this.lblDLDLsofarResult.Name = "lblDLDLsofarResult";
            this.lblDLDLsofarResult.Size = new System.Drawing.Size(22, 13);
            this.lblDLDLsofarResult.TabIndex = 16;
            this.lblDLDLsofarResult.Text = "tbc";
            this.lblDLDLsofarResult.Click += new System.EventHandler(this.lblDLDLsofarResult_Click);
            // 
            // lblDLpercentResult
            // 
            this.lblDLpercentResult.AutoSize = true;
            this.lblDLpercentResult.Location = new System.Drawing.Point(158, 59);
            this.lblDLpercentResult.Name = "lblDLpercentResult";
            this.lblDLpercentResult.Size = new System.Drawing.Size(22, 13);
            this.lblDLpercentResult.TabIndex = 16;
            this.lblDLpercentResult.Text = "tbc";
            // 
            // lblDLTimeRemainResult
            // 
            this.lblDLTimeRemainResult.AutoSize = true;
            this.lblDLTimeRemainResult.Location = new System.Drawing.Point(159, 45);
            this.lblDLTimeRemainResult.Name = "lblDLTimeRemainResult";
            this.lblDLTimeRemainResult.Size = new System.Drawing.Size(22, 13);
            this.lblDLTimeRemainResult.TabIndex = 16;
            this.lblDLTimeRemainResult.Text = "tbc";
            // 
            // lblDLTimeElapsedResult
            // 
            this.lblDLTimeElapsedResult.AutoSize = true;
            this.lblDLTimeElapsedResult.Location = new System.Drawing.Point(159, 29);
            this.lblDLTimeElapsedResult.Name = "lblDLTimeElapsedResult";
            this.lblDLTimeElapsedResult.Size = new System.Drawing.Size(22, 13);
            this.lblDLTimeElapsedResult.TabIndex = 16;
            this.lblDLTimeElapsedResult.Text = "tbc";
            // 
            // btnUninstall
            // 
            this.btnUninstall.Location = new System.Drawing.Point(329, 337);
            this.btnUninstall.Name = "btnUninstall";
            this.btnUninstall.Size = new System.Drawing.Size(69, 23);
            this.btnUninstall.TabIndex = 18;
            this.btnUninstall.Text = "Uninstall";
            this.btnUninstall.UseVisualStyleBackColor = true;
            this.btnUninstall.Click += new System.EventHandler(this.btnUninstall_Click);
            // 
            // gbVersionBox
            // 
            this.gbVersionBox.Controls.Add(this.lblVersionLatest);
            this.gbVersionBox.Controls.Add(this.lblVersionCurrent);
            this.gbVersionBox.Location = new System.Drawing.Point(378, 171);
            this.gbVersionBox.Name = "gbVersionBox";
            this.gbVersionBox.Size = new System.Drawing.Size(214, 94);
            this.gbVersionBox.TabIndex = 19;
            this.gbVersionBox.TabStop = false;
            this.gbVersionBox.Text = "Version check";
            // 
            // lblVersionLatest
            // 
            this.lblVersionLatest.AutoSize = true;
            this.lblVersionLatest.Location = new System.Drawing.Point(6, 48);
            this.lblVersionLatest.Name = "lblVersionLatest";
            this.lblVersionLatest.Size = new System.Drawing.Size(35, 13);
            this.lblVersionLatest.TabIndex = 1;
            this.lblVersionLatest.Text = "label2";
            // 
            // lblVersionCurrent
            // 
            this.lblVersionCurrent.AutoSize = true;
            this.lblVersionCurrent.Location = new System.Drawing.Point(6, 30);
            this.lblVersionCurrent.Name = "lblVersionCurrent";
            this.lblVersionCurrent.Size = new System.Drawing.Size(35, 13);
            this.lblVersionCurrent.TabIndex = 0;
            this.lblVersionCurrent.Text = "label2";
            // 
            // UpdateChecker
            // 
            this.ClientSize = new System.Drawing.Size(701, 377);
            this.Controls.Add(this.gbVersionBox);
            this.Controls.Add(this.btnUninstall);
            this.Controls.Add(this.gbDownloadStatus);
            this.Controls.Add(this.lblInstallStatus);
            this.Controls.Add(this.btnChangeDBLoc);
            this.Controls.Add(this.btnChangeProgLoc);
            this.Controls.Add(this.lblDBLocationText);
            this.Controls.Add(this.lblDBLocation);
            this.Controls.Add(this.lblProgLocText);
            this.Controls.Add(this.lblProgLocation);
            this.Controls.Add(this.lblUpdateStatusResult);
            this.Controls.Add(this.lblUpdateStatus);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnUpdateYes);
            this.Controls.Add(this.btnUpdateNo);
            this.Name = "Program";
            this.Shown += new System.EventHandler(this.Program_Shown);
            this.gbDownloadStatus.ResumeLayout(false);
            this.gbDownloadStatus.PerformLayout();
            this.gbVersionBox.ResumeLayout(false);
            this.gbVersionBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Wired to the label's Click event in InitializeComponent; clicking does nothing.
        /// </summary>
        private void lblSecondsElapsed_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also wired in InitializeComponent, and also empty.
        /// </summary>
        private void lblDLDLsofarResult_Click(object sender, EventArgs e)
        {

        }
    }
}
