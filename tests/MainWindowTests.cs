/*
 * Tests the real main window, each in a fresh temporary working folder that holds the icon, a
 * recorder script named nextwall.exe and, when a test asks for it, a config.ini. Tests reach
 * private widgets through reflection and read the static interval and background state straight
 * from MainWindow. Because GTK work only happens while events are pumped, PumpUntil and Calls
 * drive the loop until a condition holds or a timeout ends. Every open window is closed in
 * teardown before its folder is deleted.
 */
using System;
using System.IO;
using System.Reflection;
using Gtk;
using NUnit.Framework;

namespace WallShuffle.Tests
{
    /// <summary>
    /// Drives the real window, each test in a working folder of its own with a copy of the icon and
    /// a nextwall.exe that records its arguments in calls.log.
    /// </summary>
    [TestFixture]
    public class MainWindowTests
    {
        /// <summary>
        /// Shell script that appends the argument count and first argument, joined by '|', so one
        /// call with a single path logs "1|/some/path".
        /// </summary>
        const string RECORDER = "#!/bin/sh\nprintf '%s|%s\\n' \"$#\" \"$1\" >> calls.log\n";
        string dir;
        MainWindow win;

        [TestFixtureSetUp]
        public void InitGtk()
        {
            Application.Init();
        }

        [SetUp]
        public void NewWorkingFolder()
        {
            // A random name keeps each test's files apart from every other run.
            dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string bin = Path.GetDirectoryName(typeof(MainWindow).Assembly.Location);
            File.Copy(Path.Combine(bin, "WallShuffle.png"), Path.Combine(dir, "WallShuffle.png"));
            File.WriteAllText(Path.Combine(dir, "nextwall.exe"), RECORDER);
            // The script needs the user execute bit, or it cannot be run as a program.
            new Mono.Unix.UnixFileInfo(Path.Combine(dir, "nextwall.exe")).FileAccessPermissions = Mono.Unix.FileAccessPermissions.UserReadWriteExecute;
            // Relative names such as config.ini and calls.log now resolve inside this test's
            // folder.
            Environment.CurrentDirectory = dir;
        }

        [TearDown]
        public void CloseWindow()
        {
            Close();
            // Moves out of the folder before deleting it.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(dir, true);
        }

        void Open(string ini)
        {
            if (ini != null)
                File.WriteAllText("config.ini", ini);
            win = new MainWindow();
        }

        void Close()
        {
            if (win == null)
                return;
            // The timer is static, so disposing it keeps a timed change from this window from
            // firing into the next test.
            MainWindow.interval.timer.Dispose();
            win.Destroy();
            win = null;
            // Gives events queued by Destroy 100 ms to be handled.
            PumpUntil(() => false, 100);
        }

        T Widget<T>(string name)
        {
            // Reads a private instance field by name; a wrong name makes GetField return null and
            // the cast fails.
            return (T)typeof(MainWindow).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(win);
        }

        int[] Spins()
        {
            return new[] { Widget<SpinButton>("spinbuttonhrs").ValueAsInt,
                Widget<SpinButton>("spinbuttonmin").ValueAsInt, Widget<SpinButton>("spinbuttonsec").ValueAsInt };
        }

        /// <summary>
        /// Handles all pending GTK events, then sleeps 10 ms, until done holds or msec pass; with a
        /// condition that is always false it just pumps for that long.
        /// </summary>
        static bool PumpUntil(Func<bool> done, int msec)
        {
            DateTime end = DateTime.Now.AddMilliseconds(msec);
            while (!done() && DateTime.Now < end)
            {
                while (Application.EventsPending())
                    Application.RunIteration();
                System.Threading.Thread.Sleep(10);
            }
            return done();
        }

        static string[] Calls(int count)
        {
            Func<string[]> read = () => File.Exists("calls.log") ? File.ReadAllLines("calls.log") : new string[0];
            // The log can grow after a click returns, so this waits up to 5 s for count lines.
            PumpUntil(() => read().Length >= count, 5000);
            return read();
        }

        /// <summary>
        /// Creates a subfolder of the working folder holding empty files with the given names.
        /// </summary>
        string Folder(string name, params string[] files)
        {
            string folder = Directory.CreateDirectory(Path.Combine(dir, name)).FullName;
            foreach (string file in files)
                File.WriteAllText(Path.Combine(folder, file), "");
            return folder;
        }

        string Ini(string interval, string path)
        {
            // Interval lines come as given; the tray option is always off.
            return interval + "\npath=" + path + "\nshowtrayicon=False\n";
        }

        [Test]
        public void StartReadsSettingsAndSkipsOtherLines()
        {
            // The line without '=' and the unknown colour key must be skipped.
            Open("hrs=1\nmin=2\nno equals sign\ncolour=blue\nsec=3\npath=" + dir + "\nshowtrayicon=True\n");

            Assert.AreEqual(new[] { 1, 2, 3 }, Spins());
            Assert.AreEqual(new[] { 1, 2, 3 }, new[] { MainWindow.interval.hrs, MainWindow.interval.min, MainWindow.interval.sec });
            // 1 h 2 min 3 s is 3600 + 120 + 3 = 3723 s, which is 3723000 ms.
            Assert.AreEqual(3723000, MainWindow.interval.timer.Interval);
            Assert.AreEqual(dir, MainWindow.background.path);
            Assert.IsTrue(Widget<CheckButton>("checkbuttonvisibletray").Active);

            Close();
            File.Delete("config.ini");
            Open(null);
            // With no config file the defaults are 0 h 10 min 0 s, which is 600000 ms.
            Assert.AreEqual(new[] { 0, 10, 0 }, Spins());
            Assert.AreEqual(600000, MainWindow.interval.timer.Interval);
        }

        [Test]
        public void CloseAndTrayQuitSaveSettingsThatTheNextStartReads()
        {
            string pics = Folder("pics");
            // Runs once through the window's delete event and once through the tray menu.
            foreach (bool tray in new[] { false, true })
            {
                Open(Ini("hrs=2\nmin=0\nsec=0", pics));
                // These changes differ from the file, so only saved settings can explain them
                // later.
                Widget<CheckButton>("checkbuttonvisibletray").Active = true;
                Widget<SpinButton>("spinbuttonsec").Value = 7;

                // The idle callback runs only after Application.Run starts the loop, and returning
                // false runs it once.
                GLib.Idle.Add(delegate {
                    if (!tray)
                        win.ProcessEvent(Gdk.EventHelper.New(Gdk.EventType.Delete));
                    else
                    {
                        // Opens the tray popup as a right click (button 3) at time 0.
                        GLib.Signal.Emit((StatusIcon)typeof(MainWindow).GetField("trayIcon", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), "popup-menu", 3u, 0u);
                        // The popup is taken to be the last toplevel whose child is a Menu; its
                        // first item is activated.
                        Menu menu = (Menu)Array.FindLast(Gtk.Window.ListToplevels(), w => w.Child is Menu).Child;
                        ((MenuItem)menu.Children[0]).Activate();
                    }
                    return false;
                });
                // Blocks until the chosen close path ends the main loop.
                Application.Run();
                Close();
                Open(null);

                // Hours come from the file and seconds from the change, so 2, 0, 7 proves a save
                // and a reload.
                Assert.AreEqual(new[] { 2, 0, 7 }, Spins(), "tray: " + tray);
                Assert.AreEqual(pics, MainWindow.background.path);
                Assert.IsTrue(Widget<CheckButton>("checkbuttonvisibletray").Active);
                Close();
            }
        }

        [Test]
        public void SpinButtonsSetTheIntervalButAZeroTotalKeepsThePrevious()
        {
            Open(Ini("hrs=0\nmin=0\nsec=5", dir));

            Widget<SpinButton>("spinbuttonmin").Value = 2;
            // 2 min 5 s is 125000 ms.
            Assert.AreEqual(125000, MainWindow.interval.timer.Interval);
            Widget<SpinButton>("spinbuttonmin").Value = 0;
            Widget<SpinButton>("spinbuttonsec").Value = 0;
            // After min 0 the total is 5 s; sec 0 then makes it zero, so 5000 stays.
            Assert.AreEqual(5000, MainWindow.interval.timer.Interval);
        }

        [Test]
        public void ChoosingAFolderSetsTheSource()
        {
            Open(Ini("hrs=0\nmin=10\nsec=0", dir));
            string other = Folder("other");

            Widget<FileChooserButton>("filechooserbutton").SetCurrentFolder(other);

            // The path may change only once events run; on failure the message shows the actual
            // path.
            Assert.IsTrue(PumpUntil(() => MainWindow.background.path == other, 5000), MainWindow.background.path);
        }

        [Test]
        public void NextHandsARandomPictureToTheSetter()
        {
            // The space and quotes check that the path arrives as one argument, and d.txt must
            // never be chosen.
            string pics = Folder("pics \"x\"", "a.jpg", "b.png", "c.bmp", "d.txt");
            Open(Ini("hrs=0\nmin=10\nsec=0", pics));

            Widget<Button>("buttonnext").Click();

            CollectionAssert.Contains(new[] { pics + "/a.jpg", pics + "/b.png", pics + "/c.bmp" }, MainWindow.background.fullname);
            // "1|" shows the script got exactly one argument.
            Assert.AreEqual(new[] { "1|" + MainWindow.background.fullname }, Calls(1));
            Assert.IsTrue(Widget<Button>("buttonprev").Sensitive);
        }

        [Test]
        public void NextFallsBackToTheDefaultFolder()
        {
            Open(Ini("hrs=0\nmin=10\nsec=0", dir));
            // Replaces the fallback folder with one holding a single picture.
            string fallback = MainWindow.background.defaultpath = Folder("default", "only.jpg");

            // One source has no pictures and the other does not exist; both must fall back.
            foreach (string source in new[] { Folder("empty", "notes.txt"), Path.Combine(dir, "missing") })
            {
                // Lets events from the previous click finish first.
                PumpUntil(() => false, 100);
                MainWindow.background.path = source;
                Widget<Button>("buttonnext").Click();

                Assert.AreEqual(fallback, MainWindow.background.path, source);
                Assert.AreEqual(fallback + "/only.jpg", MainWindow.background.fullname, source);
            }
        }

        [Test]
        public void PrevHandsThePreviousPictureAgain()
        {
            string first = Folder("first", "a.jpg");
            Open(Ini("hrs=0\nmin=10\nsec=0", first));
            Button prev = Widget<Button>("buttonprev");

            Widget<Button>("buttonnext").Click();
            Calls(1);
            MainWindow.background.path = Folder("second", "b.png");
            Widget<Button>("buttonnext").Click();
            Calls(2);
            prev.Click();

            // The third call hands the first folder's picture again.
            Assert.AreEqual("1|" + first + "/a.jpg", Calls(3)[2]);
            // With one step taken back, there is no earlier picture, so Prev is disabled.
            Assert.IsFalse(prev.Sensitive);
        }

        [Test]
        public void PauseStopsTimedChangesAndTogglingAgainRestartsThem()
        {
            Open(Ini("hrs=0\nmin=0\nsec=1", Folder("pics", "a.jpg")));
            ToggleButton pause = Widget<ToggleButton>("togglebuttonpause");

            pause.Active = true;
            Assert.IsFalse(MainWindow.interval.timer.Enabled);
            // 2.5 s is longer than the 1 s interval, so a running timer would have called the
            // script.
            PumpUntil(() => false, 2500);
            Assert.IsFalse(File.Exists("calls.log"));

            pause.Active = false;
            Assert.IsTrue(MainWindow.interval.timer.Enabled);
            // Resuming must lead to a call within 5 s.
            Assert.AreEqual("1|" + Path.Combine(dir, "pics/a.jpg"), Calls(1)[0]);
        }
    }
}
