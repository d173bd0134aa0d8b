/*
 * Runs the wallpaper rotation: a shared Background picks and applies image files, and a shared
 * Interval owns the timer that triggers changes. The constructor builds the widgets, reads
 * config.ini into both objects, starts the timer, then copies the loaded values into the widgets,
 * whose handlers push them back into the Interval. Each timer tick hops onto the GTK main loop
 * before picking a new file. Settings go back to config.ini when the window is closed or Quit is
 * chosen in the tray menu.
 */
using System;
using Gtk;
using System.Threading;
using System.Timers;

public partial class MainWindow: Gtk.Window
{
	/// <summary>
	/// Static, so one Background and one Interval are shared by the handlers below and the timer
	/// callback.
	/// </summary>
	public static WallShuffle.Background background;
	public static WallShuffle.Interval interval;
	private static StatusIcon trayIcon;
	public static bool HiddenMode = false;

	// Constructor
	public MainWindow (): base (Gtk.WindowType.Toplevel)
	{
		Build ();
		Console.WriteLine ("started");


		background = new WallShuffle.Background ();
		interval = new WallShuffle.Interval ();




		// Tray Icon
		trayIcon = new Gtk.StatusIcon (new Gdk.Pixbuf ("./WallShuffle.png"));

		//set default values		
		InterpretIniFile(ReadIniFile());
		// A zero total would leave the timer at its 100 ms default, so it starts at 10 minutes, as
		// in the shipped config.ini.
		if(interval.to_msec () == 0) interval.min = 10;

		// Timer
		interval.timer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
		interval.timer.Start();

		//Load values in interface
		filechooserbutton.AddShortcutFolder(background.defaultpath);
		filechooserbutton.SetCurrentFolder(background.path);
		// Spin steps forward from 0 by the loaded amount, so the value becomes that amount and its
		// ValueChanged handler calls the matching setter, which is what puts the loaded total into
		// timer.Interval; InterpretIniFile only wrote the fields.
		if(interval.hrs !=0) spinbuttonhrs.Spin(SpinType.StepForward,interval.hrs);
		if(interval.min !=0) spinbuttonmin.Spin(SpinType.StepForward,interval.min);
		if(interval.sec !=0) spinbuttonsec.Spin(SpinType.StepForward,interval.sec);

		trayIcon.Activate += delegate {
			this.Visible = !this.Visible; //Toggle visibility
		};

		trayIcon.PopupMenu += OnTrayIconPopup;
		trayIcon.Tooltip = "WallShuffle";
	}
	protected void OnDeleteEvent (object sender, DeleteEventArgs a)
	{
		SaveIniFile ();
		trayIcon.Visible = false; //Hide tray icon
		Gtk.Application.Quit ();
		// RetVal true marks the delete event as handled, so GTK does not destroy the window itself
		// while the main loop quits.
		a.RetVal = true;
	}

	// icon tray menu
	protected virtual void OnTrayIconPopup (object o, EventArgs args)
	{
		Gtk.Menu popupMenu = new Menu();

		//Quit
		Gtk.ImageMenuItem quitMenuItem = new Gtk.ImageMenuItem ("Quit");
		Gtk.Image quitIcon = new Gtk.Image (Gtk.Stock.Close, Gtk.IconSize.Menu);
		quitMenuItem.Image = quitIcon;
		popupMenu.Add (quitMenuItem);
		quitMenuItem.Activated += delegate {
			SaveIniFile ();
			Gtk.Application.Quit ();
		};

		//Next
		Gtk.ImageMenuItem nextMenuItem = new Gtk.ImageMenuItem ("Next");
		Gtk.Image nextIcon = new Gtk.Image (Gtk.Stock.GoForward, Gtk.IconSize.Menu);
		nextMenuItem.Image = nextIcon;
		popupMenu.Add (nextMenuItem);
		nextMenuItem.Activated += OnButtonnextClicked;

		popupMenu.ShowAll();
		popupMenu.Popup();
	}

	public string ReadIniFile ()
	{
		string result;
		try {
			//Pass the file path and file name to the StreamReader constructor
			System.IO.StreamReader sr = new System.IO.StreamReader ("config.ini");

			//Read the whole file
			result = sr.ReadToEnd ();

			sr.Close (); //close the file
		} catch (Exception e) {
			Console.WriteLine ("Error while reading ini file : {0}.", e.Message);
			// A missing or unreadable file yields an empty string, which InterpretIniFile turns
			// into no changes.
			return "";
		}
		return result;
	}

	public void InterpretIniFile (string iniFileTxt)
	{
		string[] param = iniFileTxt.Split ('\n');
		foreach (string line in param) {
			// Lines without '=' are skipped, including the empty line left by the trailing newline
			// SaveIniFile writes.
			if(line.Split ('=').Length < 2) continue;
			string key = line.Split ('=') [0];
			// Everything after the first '=' is the value, so "path=/a=b" gives key "path" and
			// value "/a=b".
			string value = line.Substring (line.IndexOf ('=') + 1);
			if (key == "hrs")
				interval.hrs = Convert.ToInt32 (value);
			else if (key == "min")
				interval.min = Convert.ToInt32 (value);
			else if (key == "sec")
				interval.sec = Convert.ToInt32 (value);
			else if (key == "path")
				background.path = value;
			else if(key == "showtrayicon"){
				checkbuttonvisibletray.Active = Convert.ToBoolean(value);
				trayIcon.Visible = Convert.ToBoolean(value);
			}
			else
				Console.WriteLine ("Unexpected expression in inifile");
		}
	}

	public void SaveIniFile(){
		// Writes the same key=value lines InterpretIniFile reads; showtrayicon comes out as True
		// or False from the icon's current visibility.
		string iniFileTxt ="hrs="+interval.hrs +"\nmin="+interval.min+"\nsec="+interval.sec+"\npath="+background.path+"\nshowtrayicon="+trayIcon.Visible;

		try {

			System.IO.StreamWriter iFile = new System.IO.StreamWriter("config.ini");
			iFile.WriteLine(iniFileTxt);

			iFile.Close();

			Console.WriteLine("Parameters saved");

		} catch (Exception e) {
			Console.WriteLine ("Error while reading ini file : {0}.", e.Message);
		}
	}


	protected virtual void SetNextBackground(){
		//Activate prev button
		if(!buttonprev.Sensitive)
			buttonprev.Sensitive = true;
		// Saved before picking, so the previous button can restore the image shown until now.
		background.prevfullname = background.fullname;

		// An empty result means the folder had no jpg, png or bmp file or could not be read; the
		// pick then retries once in the Pictures folder. If that also fails, fullname keeps its
		// old value and change() reapplies it.
		if(background.get_rnd_file () == ""){
			background.path = background.defaultpath;
			filechooserbutton.SetCurrentFolder(background.path);
			background.get_rnd_file();
		}
		background.change ();
		Console.WriteLine (background.fullname);
	}






	//EVENTS
	///Timer
	protected virtual void OnTimedEvent (object source, ElapsedEventArgs e)
	{
		// Elapsed fires on a worker thread, so the change is queued onto the GTK main loop, where
		// widgets may be touched.
		Gtk.Application.Invoke (delegate { SetNextBackground(); });
	}

	///source
	protected virtual void OnFilechooserbuttonCurrentFolderChanged (object sender, System.EventArgs e)
	{
		Console.WriteLine("Selected folder : "+filechooserbutton.CurrentFolder);
		background.path = filechooserbutton.CurrentFolder;
	}

	///freq
	protected virtual void OnSpinbuttonhrsValueChanged (object sender, System.EventArgs e)
	{
		interval.set_hrs(spinbuttonhrs.ValueAsInt);
	}
	protected virtual void OnSpinbuttonminValueChanged (object sender, System.EventArgs e)
	{
		interval.set_min(spinbuttonmin.ValueAsInt);
	}
	protected virtual void OnSpinbuttonsecValueChanged (object sender, System.EventArgs e)
	{
		interval.set_sec(spinbuttonsec.ValueAsInt);
	}

	//switch
	protected virtual void OnButtonnextClicked (object sender, System.EventArgs e)
	{
		SetNextBackground();
	}

	protected virtual void OnButtonprevClicked (object sender, System.EventArgs e)
	{
		// Only one step back is kept: the button disables itself and is re-enabled by the next
		// forward change.
		background.fullname = background.prevfullname;
		background.change();
		Console.WriteLine (background.fullname);
		//Eventually desactivate prev button
		buttonprev.Sensitive = false;
	}

	protected virtual void OnCheckbuttonvisibletrayToggled (object sender, System.EventArgs e)
	{
		trayIcon.Visible = checkbuttonvisibletray.Active;
	}

	protected virtual void OnTogglebuttonpauseToggled (object sender, System.EventArgs e)
	{
		interval.timer.Enabled = !interval.timer.Enabled; //Toggle timer
	}
}
