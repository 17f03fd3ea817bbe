/*
 * Drives the updateChecker form through reflection. A static constructor starts one STA thread
 * that works through a queue of actions. Each test hands its body to OnUiThread, which runs it on
 * that thread, closes any forms left open and rethrows failures to the test. Reset clears the
 * per-user registry key and the filmbrowser folders, then moves into a fresh working folder, so
 * each test calls it before Start. Start sets the static devmode field, shows the form and pumps
 * messages until the start-up check ends; the helpers then read private controls by name. Parallel
 * runs are off because tests share the registry, AppData, the site's files and handlerFailure.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Run by ./run test: HOME is the run's own, the site's stand-in serves SITE_FOLDER through http_proxy,
// and stubs/ (cmd.exe) is on PATH.
public class UpdateCheckerTests
{
    /// <summary>
    /// Passing throwOnError true makes a missing assembly fail the type initializer, so every test
    /// fails at once instead of hitting a null type later.
    /// </summary>
    static readonly Type FormType = Type.GetType("updateChecker.UpdateChecker, updateChecker", true);
    static readonly string Site = Environment.GetEnvironmentVariable("SITE_FOLDER") ?? throw new InvalidOperationException("run the tests with ./run test");
    static readonly string AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
    static readonly string Program = AppData + "/filmbrowser";
    static readonly string Database = AppData + "/filmbrowser_database";
    /// <summary>
    /// Work queue for the single UI thread; GetConsumingEnumerable blocks while it is empty, so the
    /// thread waits between tests.
    /// </summary>
    static readonly BlockingCollection<Action> UiWork = new BlockingCollection<Action>();
    /// <summary>
    /// Written by the ThreadException handler and read by Pump; each queued body clears it first,
    /// so an error from one test's handler cannot fail the next.
    /// </summary>
    static Exception handlerFailure;

    // The tests run as Main runs the program: on one thread of their own with the forms' message loop.
    static UpdateCheckerTests()
    {
        // each form leaves the size request of its start open
        ServicePointManager.DefaultConnectionLimit = 100;
        // WinForms needs a single-threaded apartment for its controls and message pumping;
        // IsBackground lets the test process exit while the loop still waits for work.
        var ui = new Thread(() =>
        {
            // Exceptions thrown in form event handlers during DoEvents land here instead of ending
            // the thread, so Pump can rethrow them inside the test.
            Application.ThreadException += (s, e) => handlerFailure = e.Exception;
            foreach (var work in UiWork.GetConsumingEnumerable()) work();
        });
        ui.IsBackground = true;
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
    }

    /// <summary>
    /// Runs body synchronously on the UI thread: the caller blocks on done until the body has
    /// finished and every open form is closed.
    /// </summary>
    static void OnUiThread(Action body)
    {
        Exception failure = null;
        var done = new ManualResetEventSlim();
        UiWork.Add(() =>
        {
            handlerFailure = null;
            try { body(); } catch (Exception ex) { failure = ex; }
            // ToList copies OpenForms first, because closing a form removes it from the collection
            // being enumerated.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
            done.Set();
        });
        done.Wait();
        // The original exception is kept as InnerException, so its stack from the UI thread still
        // shows in the report.
        if (failure != null) throw new Exception(failure.Message, failure);
    }

    // A fresh user: no FilmBrowser key, no install, and a working folder of the test's own.
    static void Reset(string name)
    {
        // Passing throwOnMissingSubKey false makes this a no-op on a run that has no key yet.
        Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\FilmBrowser", false);
        // The pattern matches filmbrowser, filmbrowser_database and filmbrowserZip, so the
        // install, data and download folders all go.
        foreach (var dir in Directory.GetDirectories(AppData, "*filmbrowser*"))
            Directory.Delete(dir, true);
        var work = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "work", name);
        if (Directory.Exists(work)) Directory.Delete(work, true);
        Directory.CreateDirectory(work);
        // Relative paths such as filmbrowser6.log and cmd.exe.log then resolve in this test's
        // folder, so log lines from earlier tests are not counted.
        Environment.CurrentDirectory = work;
    }

    /// <summary>
    /// Busy-waits with DoEvents because the caller is itself the UI thread, and blocking would
    /// stall the form's callbacks. It rethrows a pending handler exception first and times out
    /// after 15 seconds.
    /// </summary>
    static void Pump(Func<bool> until, string what)
    {
        var end = DateTime.Now.AddSeconds(15);
        while (!until())
        {
            if (handlerFailure != null) throw handlerFailure;
            if (DateTime.Now > end) throw new TimeoutException("waited for " + what);
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    static Form Start(bool dev = false)
    {
        // devmode is static, so it must be set before the instance is built; every Start writes
        // it, so a dev-mode start does not leak into the next one.
        FormType.GetField("devmode").SetValue(null, dev);
        var form = (Form)Activator.CreateInstance(FormType, true);
        form.Show();
        // Waits until the status label reads anything other than "unknown", which these tests take
        // as the end of the start-up check.
        Pump(() => Text(form, "lblUpdateStatusResult") != "unknown", "the start");
        return form;
    }

    static T Field<T>(Form form, string name)
    {
        // A wrong name makes GetField return null and GetValue throw, so a renamed control fails
        // here.
        return (T)FormType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    static string Text(Form form, string control)
    {
        return Field<Control>(form, control).Text;
    }

    static void Click(Form form, string button)
    {
        // PerformClick raises Click synchronously, so a handler that closes the form has already
        // run when this returns.
        Field<Button>(form, button).PerformClick();
    }

    /// <summary>
    /// Polls for up to 20 seconds until the file has at least this many lines, because the launched
    /// program writes on its own. After a timeout it returns whatever is there, even an empty
    /// array, and leaves the count to the assert.
    /// </summary>
    static string[] Log(string file, int lines)
    {
        var end = DateTime.Now.AddSeconds(20);
        while (!(File.Exists(file) && File.ReadAllLines(file).Length >= lines) && DateTime.Now < end)
            Thread.Sleep(100);
        return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
    }

    static string SiteVersion()
    {
        // Takes the site history's last line and strips the prefix, for example "Latest version
        // packaged at X" becomes "X"; this assumes the last line is a packaged line.
        return File.ReadAllLines(Site + "/UpdateHistory.txt").Last().Replace("Latest version packaged at ", "");
    }

    /// <summary>
    /// Performs a first-time install through the Install button, then waits for the form to dispose
    /// itself after starting FilmBrowser.
    /// </summary>
    static Form Install()
    {
        var form = Start();
        Click(form, "btnUpdateYes");
        Pump(() => form.IsDisposed, "the install to launch FilmBrowser");
        return form;
    }

    // Puts a newer release on the site for the length of the test.
    static void WithNewerRelease(Action body)
    {
        var history = Site + "/UpdateHistory.txt";
        var old = File.ReadAllText(history);
        // A later packaged line makes the site's latest version differ from the installed copy;
        // the finally restores the exact old text even if the body fails.
        File.AppendAllText(history, "Latest version packaged at 31/12/2099 23:59:59\r\n");
        try { body(); } finally { File.WriteAllText(history, old); }
    }

    [Fact]
    public void FirstStartShowsTheInstallScreenAndThePackageSize()
    {
        OnUiThread(() =>
        {
            Reset("first-start");
            var form = Start();
            Assert.Equal("FilmBrowser updator", form.Text);
            Assert.Equal("First time install", Text(form, "lblUpdateStatusResult"));
            Assert.Equal("Install", Text(form, "btnUpdateYes"));
            Assert.Equal("Exit", Text(form, "btnUpdateNo"));
            Assert.False(Field<Button>(form, "btnUninstall").Visible);
            Assert.False(Field<GroupBox>(form, "gbVersionBox").Visible);
            Assert.Equal(AppData + "\\filmbrowser", Text(form, "lblProgLocText"));
            Assert.Equal(AppData + "\\filmbrowser_database", Text(form, "lblDBLocationText"));
            // 1048576 is 1024 × 1024, so this converts bytes to MB; "0.##" keeps at most two
            // decimals, so 3145728 bytes shows as "3 MB".
            var size = new FileInfo(Site + "/FilmBrowser.zip").Length / 1048576.0;
            Assert.Equal(String.Format("{0:0.##} MB", size), Text(form, "lblDLFileSizeResult"));
        });
    }

    [Fact]
    public void InstallWritesTheSettingsUnzipsThePackageAndStartsFilmBrowser()
    {
        OnUiThread(() =>
        {
            Reset("install");
            var form = Install();
            Assert.Equal("done", Text(form, "lblUpdateStatusResult"));

            var key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\FilmBrowser");
            // Registry DWORD values come back as boxed ints, so they compare equal to the int
            // literals.
            Assert.Equal(1200, key.GetValue("Width"));
            Assert.Equal(800, key.GetValue("Height"));
            Assert.Equal("MovieDataBase", key.GetValue("dataBaseName"));
            Assert.Equal(AppData + "\\filmbrowser_database", key.GetValue("dataFolder"));
            Assert.Equal(AppData + "\\filmbrowser", key.GetValue("installFolder"));
            Assert.True(Directory.Exists(Database + "/ActorPics"));
            Assert.True(Directory.Exists(Database + "/FilmPosters"));
            Assert.True(File.Exists(Program + "/filmbrowser6.exe"));
            Assert.True(File.Exists(Program + "/updator/updateChecker.exe"));
            // The install copies the site's history into the program folder; later starts compare
            // against this copy.
            Assert.Equal(File.ReadAllLines(Site + "/UpdateHistory.txt"), File.ReadAllLines(Program + "/UpdateHistory.txt"));
            Assert.Equal(new[] { "FilmBrowser started with arguments: []" }, Log("filmbrowser6.log", 1));
        });
    }

    [Fact]
    public void InstallIsRefusedWhenTheDatabaseFolderIsInsideTheProgramFolder()
    {
        OnUiThread(() =>
        {
            Reset("refused");
            var form = Start();
            var program = Field<string>(form, "InstallPathProgram");
            FormType.GetField("InstallPathDatabase", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, program + "\\films");
            Form message = null;
            // Click blocks while a modal message box runs its own loop. A WinForms Timer still
            // ticks in that loop, finds the extra form and closes it, so PerformClick can return.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (message != null) { timer.Stop(); message.Close(); }
            };
            timer.Start();
            Click(form, "btnUpdateYes");
            timer.Stop();

            Assert.NotNull(message);
            // A refused install writes nothing: no key, no program folder and no download folder.
            Assert.Null(Registry.CurrentUser.OpenSubKey("SOFTWARE\\FilmBrowser"));
            Assert.False(Directory.Exists(Program));
            Assert.False(Directory.Exists(AppData + "/filmbrowserZip"));
            Assert.Equal("First time install", Text(form, "lblUpdateStatusResult"));
        });
    }

    [Fact]
    public void StartWhenUpToDateShowsTheVersionsAndStartsFilmBrowser()
    {
        OnUiThread(() =>
        {
            Reset("up-to-date");
            Install();
            // with the site's history out of reach the check still ends
            File.Move(Site + "/UpdateHistory.txt", Site + "/away.txt");
            Form form;
            try { form = Start(); }
            finally { File.Move(Site + "/away.txt", Site + "/UpdateHistory.txt"); }
            Assert.Equal("Update Available", Text(form, "lblUpdateStatusResult"));
            Assert.Equal("Newest :unknown", Text(form, "lblVersionLatest"));
            form.Close();

            form = Start();
            Assert.Equal("software up to date", Text(form, "lblUpdateStatusResult"));
            Assert.Equal("Current :" + SiteVersion(), Text(form, "lblVersionCurrent"));
            Assert.Equal("Newest :" + SiteVersion(), Text(form, "lblVersionLatest"));
            // When up to date, the form starts FilmBrowser and closes itself during Start.
            Assert.True(form.IsDisposed);
            // Two lines: one from Install and one from this start.
            Assert.Equal(2, Log("filmbrowser6.log", 2).Length);
        });
    }

    [Fact]
    public void UpdateAvailableThenUpdateUnzipsTheNewPackageOverTheOld()
    {
        OnUiThread(() =>
        {
            Reset("update");
            Install();
            var installed = SiteVersion();
            File.WriteAllText(Program + "/old.txt", "from the old release");
            WithNewerRelease(() =>
            {
                var form = Start();
                Assert.Equal("Update Available", Text(form, "lblUpdateStatusResult"));
                Assert.Equal("Current :" + installed, Text(form, "lblVersionCurrent"));
                Assert.Equal("Newest :31/12/2099 23:59:59", Text(form, "lblVersionLatest"));
                Assert.False(form.IsDisposed);

                // a download that fails leaves the installed release as it is
                File.Move(Site + "/FilmBrowser.zip", Site + "/away.zip");
                try
                {
                    Click(form, "btnUpdateYes");
                    Pump(() => Text(form, "lblUpdateStatusResult") == "download failed", "the download to fail");
                }
                finally { File.Move(Site + "/away.zip", Site + "/FilmBrowser.zip"); }
                // old.txt is still present, which shows that nothing was unzipped over the
                // installed release.
                Assert.True(File.Exists(Program + "/old.txt"));
                Assert.True(File.Exists(Program + "/filmbrowser6.exe"));
                form.Close();

                form = Start();
                Click(form, "btnUpdateYes");
                Pump(() => form.IsDisposed, "the update to launch FilmBrowser");
                Assert.Equal("done", Text(form, "lblUpdateStatusResult"));
                // old.txt is gone, so the update clears files that are not in the new package.
                Assert.False(File.Exists(Program + "/old.txt"));
                Assert.True(File.Exists(Program + "/filmbrowser6.exe"));
                // One launch from Install and one from the update; the failed attempt launched
                // nothing.
                Assert.Equal(2, Log("filmbrowser6.log", 2).Length);
            });
        });
    }

    [Fact]
    public void LaunchButtonsStartFilmBrowserAndExitCloses()
    {
        OnUiThread(() =>
        {
            Reset("launch-or-exit");
            var form = Start();
            Click(form, "btnUpdateNo");
            Assert.True(form.IsDisposed);
            // Exit closes the form without launching, so no log file appears.
            Assert.False(File.Exists("filmbrowser6.log"));

            Install();
            form = Start(true);
            Assert.Equal("Launch Filmbrowser", Text(form, "btnUpdateYes"));
            Click(form, "btnUpdateYes");
            Assert.True(form.IsDisposed);
            // In dev mode the launch passes "dev" as an argument; it is the second line, after the
            // install's launch.
            Assert.Equal("FilmBrowser started with arguments: [dev]", Log("filmbrowser6.log", 2).Last());

            WithNewerRelease(() =>
            {
                form = Start();
                // With an update available, the No button offers the installed version; its launch
                // makes the third log line.
                Assert.Equal("Launch current version", Text(form, "btnUpdateNo"));
                Click(form, "btnUpdateNo");
                Assert.True(form.IsDisposed);
                Assert.Equal(3, Log("filmbrowser6.log", 3).Length);
            });
        });
    }

    [Fact]
    public void UninstallRunsTheInstalledUninstallScriptAndCloses()
    {
        OnUiThread(() =>
        {
            Reset("uninstall");
            Install();
            WithNewerRelease(() =>
            {
                var form = Start();
                Click(form, "btnUninstall");
                Assert.True(form.IsDisposed);
                var script = AppData + "\\filmbrowser\\updator\\CTRL_uninstall.cmd";
                // The cmd.exe found on PATH logs its command line and the script path it found, so
                // this checks that the uninstall script from the install folder was passed with
                // /c.
                Assert.Equal("cmd.exe /c " + script + " (found: " + script.Replace('\\', '/') + ")", Log("cmd.exe.log", 1).Single());
            });
        });
    }

    [Fact]
    public void DevModeInstallsThePublishedPackageAndDoesNotStartFilmBrowser()
    {
        OnUiThread(() =>
        {
            Reset("dev-mode");
            // In dev mode the package comes from this fixed path instead of the site; an extra
            // entry marks it, so the test can tell which package was unzipped.
            var published = "Y:/Source/Filmbrowser6/bin/Debug/publish/FilmBrowser.zip";
            Directory.CreateDirectory(Path.GetDirectoryName(published));
            File.Copy(Site + "/FilmBrowser.zip", published);
            using (var zip = ZipFile.Open(published, ZipArchiveMode.Update))
                zip.CreateEntry("published.txt");
            var form = Start(true);
            Assert.Equal("FilmBrowser updator - dev mode", form.Text);
            // In dev mode, both the shown size and the download refer to dummyfile.xyz on the
            // site, not to the package.
            Assert.Equal(String.Format("{0:0.##} MB", new FileInfo(Site + "/dummyfile.xyz").Length / 1048576.0), Text(form, "lblDLFileSizeResult"));
            Click(form, "btnUpdateYes");
            Pump(() => Text(form, "lblUpdateStatusResult") == "done", "the dev-mode install");
            Assert.True(File.Exists(Program + "/published.txt"));
            Assert.Equal(new FileInfo(Site + "/dummyfile.xyz").Length, new FileInfo(AppData + "/filmbrowserZip/dummyfile.xyz").Length);
            // A dev-mode install keeps the form open and launches nothing.
            Assert.False(form.IsDisposed);
            Assert.False(File.Exists("filmbrowser6.log"));
        });
    }

    [Fact]
    public void LatestVersionIsTheLastPackagedLineOrUnknown()
    {
        OnUiThread(() =>
        {
            Reset("versions");
            // Packaged lines are mixed with note lines; the expected result is the later packaged
            // line, not the file's last line.
            File.WriteAllLines("history.txt", new[] { "Latest version packaged at 1/1/2020 10:00:00", "fixed posters", "Latest version packaged at 2/2/2021 11:00:00", "notes" });
            var form = (Form)Activator.CreateInstance(FormType, true);
            var latest = FormType.GetMethod("getLatestVersionString");
            Assert.Equal("2/2/2021 11:00:00", latest.Invoke(form, new object[] { "history.txt" }));
            // A missing file gives "unknown" rather than an exception.
            Assert.Equal("unknown", latest.Invoke(form, new object[] { "missing.txt" }));
        });
    }

    [Fact]
    public void FormatBytesStepsThroughTheUnits()
    {
        OnUiThread(() =>
        {
            var form = (Form)Activator.CreateInstance(FormType, true);
            var format = FormType.GetMethod("formatBytes");
            Func<double, object> f = b => format.Invoke(form, new object[] { b });
            // 1023 stays in Bytes, 1024 divides once to "1 KB", 1.5 × 1024² divides twice to "1.5
            // MB", and 1024⁵ stops at TB, the largest unit, as "1024 TB".
            Assert.Equal("1023 Bytes", f(1023));
            Assert.Equal("1 KB", f(1024));
            Assert.Equal("1.5 MB", f(1.5 * 1024 * 1024));
            Assert.Equal("1024 TB", f(1024.0 * 1024 * 1024 * 1024 * 1024));
        });
    }
}
