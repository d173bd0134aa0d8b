/*
 * Starts the GTK application and defines Background, which picks a random image from a folder and
 * hands it to an external command. get_rnd_file sets fullname and change() passes that name on, so
 * a pick has to come before the change.
 */
using System;
using Gtk;
using System.IO;


namespace WallShuffle
{
    class MainClass
    {
        public static void Main(string[] args)
        {

            // Init must come before any widget is created, hence before the window is constructed.
            Application.Init();

            MainWindow win = new MainWindow();
            win.DeleteEvent += delegate
            {
                Application.Quit();
            };

            // Only a single argument is examined: "-m" hides the window the constructor already
            // showed, any other single argument prints usage, and zero or several arguments are
            // ignored.
            if (args.Length == 1)
            {
                if (args[0] == "-m")
                {
                    win.Visible = false;
                }
                else
                    Console.WriteLine("Usage : -m to start in minimized mode");
            }

            Application.Run();
            win.Show();

        }
    }

    public class Background
    {
		const string NEXTWALL_CMD = "nextwall.exe";
		const string CMD_ARGS = "";

        public string fullname; //full path of the current file
        public string prevfullname; //full path of previous path
        public string path; // full path of the current folder
        /// <summary>
        /// User's Pictures folder, set by both constructors and used as the fallback when the
        /// current folder yields no image.
        /// </summary>
        public string defaultpath;
        public string[] blacklist;

        public Background(string path)
        {
            this.path = path;
            this.defaultpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);

        }
        public Background()
        {
            this.defaultpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
        }

        public void change()
        { 
            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            try
            {
                proc.StartInfo.UseShellExecute = true;
                proc.StartInfo.FileName = NEXTWALL_CMD;
                // The name is wrapped in quotes with inner quotes backslash-escaped, so a"b.jpg
                // becomes "a\"b.jpg"; a null name becomes an empty quoted argument.
                proc.StartInfo.Arguments = "\"" + (fullname ?? "").Replace("\"", "\\\"") + "\"";
                proc.StartInfo.CreateNoWindow = true;
                proc.Start();

            }
            catch (Exception e)
            {
                // A start failure, such as the command not being found, is only logged.
                System.Console.WriteLine(e.Message);
            }
            proc.Dispose();
        }

        public string get_rnd_file()
        {
            int number;
            string selected_filename;
            int i = 0;
            System.Random gen = new System.Random();

            //Use generator to get a random number
            try
            {
                DirectoryInfo folder = new DirectoryInfo(this.path);
                // Names are gathered jpg first, then png, then bmp, with i as the running write
                // index into an array sized to all three counts.
                FileInfo[] JPGFiles = folder.GetFiles("*.jpg");
                FileInfo[] PNGFiles = folder.GetFiles("*.png");
                FileInfo[] BMPFiles = folder.GetFiles("*.bmp");

                string[] fileTab = new string[JPGFiles.Length + PNGFiles.Length + BMPFiles.Length];

                foreach (FileInfo FI in JPGFiles)
                {
                    fileTab[i] = FI.Name;
                    i++;
                }
                foreach (FileInfo FI in PNGFiles)
                {
                    fileTab[i] = FI.Name;
                    i++;
                }
                foreach (FileInfo FI in BMPFiles)
                {
                    fileTab[i] = FI.Name;
                    i++;
                }
                if (fileTab.Length == 0)
                {
                    System.Console.WriteLine("No supported file in the current folder");
                    selected_filename = "";


                }
                else
                {
                    // NextDouble lies in [0, 1), so the index is 0 to Length - 1; with 3 files and
                    // 0.7 it is truncate(2.1) = 2.
                    number = (int)Math.Truncate(gen.NextDouble() * fileTab.Length);
                    this.fullname = this.path + "/" + fileTab[number];
                    selected_filename = fullname;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                // Any error, such as a null or missing folder, gives an empty string and leaves
                // fullname unchanged.
                selected_filename = "";
            }


            return selected_filename;




        }
    }
}
