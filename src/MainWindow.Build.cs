/*
 * Assembles the main window's widget tree, then connects its signals to handlers defined in the
 * other part of the class. A vertical box stacks, in order, a Source frame holding a folder
 * chooser, a separator, a Frequency frame with hour, minute and second spin buttons, a second
 * separator, a Change frame with pause, previous and next buttons, and a tray-icon check box.
 * Every child of the outer box is packed with Expand and Fill off, so each section keeps its
 * natural height. Handlers are attached only after every widget exists and the window is shown, so
 * values set inside Build fire no handler, while later programmatic changes in the constructor do.
 */
using System;
using Gtk;
using System.Timers;


public partial class MainWindow:Gtk.Window
{
    private Gtk.VBox vbox1;

    private Gtk.Frame framesource;

    private Gtk.Alignment GtkAlignment;

    /// <summary>
    /// Picks a folder rather than a file; its CurrentFolderChanged handler copies the chosen folder
    /// into the shared background path.
    /// </summary>
    private Gtk.FileChooserButton filechooserbutton;

    private Gtk.Label labelsource;

    private Gtk.HSeparator hseparator1;

    private Gtk.Frame framefreq;

    private Gtk.Alignment GtkAlignment1;

    private Gtk.HBox hbox1;

    private Gtk.Label labelfreq2;

    /// <summary>
    /// Hours part of the switching interval; each of the three spin buttons pushes its value into
    /// the shared interval whenever it changes.
    /// </summary>
    private Gtk.SpinButton spinbuttonhrs;

    private Gtk.Label labelhrs;

    private Gtk.SpinButton spinbuttonmin;

    private Gtk.Label labelmin;

    private Gtk.SpinButton spinbuttonsec;

    private Gtk.Label labelsec;

    private Gtk.Label labelfreq;

    private Gtk.HSeparator hseparator2;

    private Gtk.Frame framechange;
    private Gtk.Alignment GtkAlignment2;

    private Gtk.HButtonBox hbuttonbox1;

    /// <summary>
    /// Pause control whose toggle handler flips the timer's enabled state rather than reading the
    /// button's own Active value.
    /// </summary>
    private Gtk.ToggleButton togglebuttonpause;

    private Gtk.Button buttonprev;

    private Gtk.Button buttonnext;

    private Gtk.Label labelchange;

    /// <summary>
    /// Mirrors whether the tray icon is shown; its toggle handler sets the icon's visibility
    /// directly from Active.
    /// </summary>
    private Gtk.CheckButton checkbuttonvisibletray;

	


	/// <summary>
	/// Every widget field above is created only here, so this must run before any of them is
	/// touched; the constructor calls it first for that reason.
	/// </summary>
	protected virtual void Build ()
	{
        // Only sets a one-time static flag; repeated calls do nothing more.
        Stetic.Gui.Initialize (this);
        // Widget MainWindow
        this.Name = "MainWindow";
        // Catalog.GetString looks the text up through gettext and falls back to the given text, so
        // every visible caption passes through it.
        this.Title = Mono.Unix.Catalog.GetString ("WallShuffle");
        this.WindowPosition = Gtk.WindowPosition.CenterOnParent;
        // The user cannot resize the window; its size follows what the packed widgets request.
        this.Resizable = false;
        this.AllowGrow = false;
        this.AllowShrink = true;
        // Container child MainWindow.Gtk.Container+ContainerChild
        this.vbox1 = new Gtk.VBox ();
        // Six pixels of space between each stacked section.
        this.vbox1.Spacing = 6;
        // Container child vbox1.Gtk.Box+BoxChild
        this.framesource = new Gtk.Frame ();
        this.framesource.Name = "framesource";
        // ShadowType None drops the frame border, leaving only the bold label as a section
        // heading.
        this.framesource.ShadowType = Gtk.ShadowType.None;
        // Container child framesource.Gtk.Container+ContainerChild
        this.GtkAlignment = new Gtk.Alignment (0F, 0F, 1F, 1F);
        this.GtkAlignment.Name = "GtkAlignment";
        this.GtkAlignment.LeftPadding = 12;
        // Container child GtkAlignment.Gtk.Container+ContainerChild
        this.filechooserbutton = new Gtk.FileChooserButton (Mono.Unix.Catalog.GetString ("Select A File"), Gtk.FileChooserAction.SelectFolder);
        this.filechooserbutton.Name = "filechooserbutton";
        this.GtkAlignment.Add (this.filechooserbutton);
        this.framesource.Add (this.GtkAlignment);
        this.labelsource = new Gtk.Label ();
        this.labelsource.Name = "labelsource";
        this.labelsource.LabelProp = Mono.Unix.Catalog.GetString ("<b>Source</b>");
        // UseMarkup makes the label parse Pango markup, so the <b> tags render as bold instead of
        // showing as literal text.
        this.labelsource.UseMarkup = true;
        this.framesource.LabelWidget = this.labelsource;
        this.vbox1.Add (this.framesource);
        // The indexer returns the packing record of a child already added; Position 0 with Expand
        // and Fill off keeps the frame first and at its natural height.
        Gtk.Box.BoxChild w5 = ((Gtk.Box.BoxChild)(this.vbox1[this.framesource]));
        w5.Position = 0;
        w5.Expand = false;
        w5.Fill = false;
        // Container child vbox1.Gtk.Box+BoxChild
        this.hseparator1 = new Gtk.HSeparator ();
        this.hseparator1.Name = "hseparator1";
        this.vbox1.Add (this.hseparator1);
        Gtk.Box.BoxChild w6 = ((Gtk.Box.BoxChild)(this.vbox1[this.hseparator1]));
        w6.Position = 1;
        w6.Expand = false;
        w6.Fill = false;
        // Container child vbox1.Gtk.Box+BoxChild
        this.framefreq = new Gtk.Frame ();
        this.framefreq.Name = "framefreq";
        this.framefreq.ShadowType = Gtk.ShadowType.None;
        // Container child framefreq.Gtk.Container+ContainerChild
        this.GtkAlignment1 = new Gtk.Alignment (0F, 0F, 1F, 1F);
        this.GtkAlignment1.Name = "GtkAlignment1";
        // Right padding of 25 keeps the spin-button row clear of the window's right edge.
        this.GtkAlignment1.RightPadding = 25;
        // Container child GtkAlignment1.Gtk.Container+ContainerChild
        this.hbox1 = new Gtk.HBox ();
        this.hbox1.Name = "hbox1";
        this.hbox1.Spacing = 6;
        // Container child hbox1.Gtk.Box+BoxChild
        this.labelfreq2 = new Gtk.Label ();
        this.labelfreq2.Name = "labelfreq2";
        this.labelfreq2.LabelProp = Mono.Unix.Catalog.GetString ("Switch every :");
        this.hbox1.Add (this.labelfreq2);
        Gtk.Box.BoxChild w7 = ((Gtk.Box.BoxChild)(this.hbox1[this.labelfreq2]));
        w7.Position = 0;
        w7.Expand = false;
        w7.Fill = false;
        // Container child hbox1.Gtk.Box+BoxChild
        this.spinbuttonhrs = new Gtk.SpinButton (0, 24, 1);
        this.spinbuttonhrs.CanFocus = true;
        this.spinbuttonhrs.Name = "spinbuttonhrs";
        // PageIncrement sets the step for Page Up and Page Down to 10.
        this.spinbuttonhrs.Adjustment.PageIncrement = 10;
        this.spinbuttonhrs.ClimbRate = 1;
        // Numeric makes the entry ignore non-digit characters typed into it.
        this.spinbuttonhrs.Numeric = true;
        this.hbox1.Add (this.spinbuttonhrs);
        Gtk.Box.BoxChild w8 = ((Gtk.Box.BoxChild)(this.hbox1[this.spinbuttonhrs]));
        w8.Position = 1;
        w8.Expand = false;
        w8.Fill = false;
        // Container child hbox1.Gtk.Box+BoxChild
        this.labelhrs = new Gtk.Label ();
        this.labelhrs.Name = "labelhrs";
        this.labelhrs.LabelProp = Mono.Unix.Catalog.GetString ("hrs");
        this.hbox1.Add (this.labelhrs);
        Gtk.Box.BoxChild w9 = ((Gtk.Box.BoxChild)(this.hbox1[this.labelhrs]));
        w9.Position = 2;
        w9.Expand = false;
        w9.Fill = false;
        // Container child hbox1.Gtk.Box+BoxChild
        this.spinbuttonmin = new Gtk.SpinButton (0, 59, 1);
        this.spinbuttonmin.CanFocus = true;
        this.spinbuttonmin.Name = "spinbuttonmin";
        this.spinbuttonmin.Adjustment.PageIncrement = 10;
        this.spinbuttonmin.ClimbRate = 1;
        this.spinbuttonmin.Numeric = true;
        this.hbox1.Add (this.spinbuttonmin);
        Gtk.Box.BoxChild w10 = ((Gtk.Box.BoxChild)(this.hbox1[this.spinbuttonmin]));
        w10.Position = 3;
        w10.Expand = false;
        w10.Fill = false;
        // Container child hbox1.Gtk.Box+BoxChild
        this.labelmin = new Gtk.Label ();
        this.labelmin.Name = "labelmin";
        this.labelmin.LabelProp = Mono.Unix.Catalog.GetString ("min");
        this.hbox1.Add (this.labelmin);
        Gtk.Box.BoxChild w11 = ((Gtk.Box.BoxChild)(this.hbox1[this.labelmin]));
        w11.Position = 4;
        w11.Expand = false;
        w11.Fill = false;
        // Container child hbox1.Gtk.Box+BoxChild
        this.spinbuttonsec = new Gtk.SpinButton (0, 59, 1);
        this.spinbuttonsec.CanFocus = true;
        this.spinbuttonsec.Name = "spinbuttonsec";
        this.spinbuttonsec.Adjustment.PageIncrement = 10;
        this.spinbuttonsec.ClimbRate = 1;
        this.spinbuttonsec.Numeric = true;
        this.hbox1.Add (this.spinbuttonsec);
        Gtk.Box.BoxChild w12 = ((Gtk.Box.BoxChild)(this.hbox1[this.spinbuttonsec]));
        w12.Position = 5;
        w12.Expand = false;
        w12.Fill = false;
        // Container child hbox1.Gtk.Box+BoxChild
        this.labelsec = new Gtk.Label ();
        this.labelsec.Name = "labelsec";
        this.labelsec.LabelProp = Mono.Unix.Catalog.GetString ("sec");
        this.hbox1.Add (this.labelsec);
        Gtk.Box.BoxChild w13 = ((Gtk.Box.BoxChild)(this.hbox1[this.labelsec]));
        // PackType.End packs the sec label from the far end of the row, so it sits at the right
        // edge while the other children are packed from the start.
        w13.PackType = Gtk.PackType.End;
        w13.Position = 6;
        w13.Expand = false;
        w13.Fill = false;
        this.GtkAlignment1.Add (this.hbox1);
        this.framefreq.Add (this.GtkAlignment1);
        this.labelfreq = new Gtk.Label ();
        this.labelfreq.Name = "labelfreq";
        this.labelfreq.LabelProp = Mono.Unix.Catalog.GetString ("<b>Frequency</b>");
        this.labelfreq.UseMarkup = true;
        // LabelWidget replaces a plain text caption with the markup label as the frame's heading.
        this.framefreq.LabelWidget = this.labelfreq;
        this.vbox1.Add (this.framefreq);
        Gtk.Box.BoxChild w16 = ((Gtk.Box.BoxChild)(this.vbox1[this.framefreq]));
        w16.Position = 2;
        w16.Expand = false;
        w16.Fill = false;
        // Container child vbox1.Gtk.Box+BoxChild
        this.hseparator2 = new Gtk.HSeparator ();
        this.hseparator2.Name = "hseparator2";
        this.vbox1.Add (this.hseparator2);
        Gtk.Box.BoxChild w17 = ((Gtk.Box.BoxChild)(this.vbox1[this.hseparator2]));
        w17.Position = 3;
        w17.Expand = false;
        w17.Fill = false;
        // Container child vbox1.Gtk.Box+BoxChild
        this.framechange = new Gtk.Frame ();
        this.framechange.Name = "framechange";
        this.framechange.ShadowType = Gtk.ShadowType.None;
        // Container child framechange.Gtk.Container+ContainerChild
        this.GtkAlignment2 = new Gtk.Alignment (0F, 0F, 1F, 1F);
        this.GtkAlignment2.Name = "GtkAlignment2";
        this.GtkAlignment2.LeftPadding = 12;
        // Container child GtkAlignment2.Gtk.Container+ContainerChild
        this.hbuttonbox1 = new Gtk.HButtonBox ();
        this.hbuttonbox1.Name = "hbuttonbox1";
        // Homogeneous gives all buttons the same width; ButtonBoxStyle.End pushes them toward the
        // right side of the box.
        this.hbuttonbox1.Homogeneous = true;
        this.hbuttonbox1.LayoutStyle = Gtk.ButtonBoxStyle.End;
        // Container child hbuttonbox1.Gtk.ButtonBox+ButtonBoxChild
        this.togglebuttonpause = new Gtk.ToggleButton ();
        this.togglebuttonpause.CanFocus = true;
        this.togglebuttonpause.Name = "togglebuttonpause";
        this.togglebuttonpause.UseUnderline = true;
        // Container child togglebuttonpause.Gtk.Container+ContainerChild
        Gtk.Alignment w18 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
        // Container child GtkAlignment3.Gtk.Container+ContainerChild
        Gtk.HBox w19 = new Gtk.HBox ();
        w19.Spacing = 2;
        // Container child GtkHBox.Gtk.Container+ContainerChild
        Gtk.Image w20 = new Gtk.Image ();
        // LoadIcon tries the stock icon, then the icon theme, then a drawn placeholder, so a
        // missing icon still yields an image.
        w20.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-media-pause", Gtk.IconSize.Menu);
        w19.Add (w20);
        // Container child GtkHBox.Gtk.Container+ContainerChild
        Gtk.Label w22 = new Gtk.Label ();
        w19.Add (w22);
        w18.Add (w19);
        this.togglebuttonpause.Add (w18);
        this.hbuttonbox1.Add (this.togglebuttonpause);
        Gtk.ButtonBox.ButtonBoxChild w26 = ((Gtk.ButtonBox.ButtonBoxChild)(this.hbuttonbox1[this.togglebuttonpause]));
        // Secondary places the pause button at the opposite end of the box from the previous and
        // next pair.
        w26.Secondary = true;
        w26.Expand = false;
        w26.Fill = false;
        // Container child hbuttonbox1.Gtk.ButtonBox+ButtonBoxChild
        this.buttonprev = new Gtk.Button ();
        // Starts disabled: there is no earlier background to return to until a new one has been
        // picked.
        this.buttonprev.Sensitive = false;
        this.buttonprev.CanFocus = true;
        this.buttonprev.Name = "buttonprev";
        this.buttonprev.UseUnderline = true;
        // Container child buttonprev.Gtk.Container+ContainerChild
        Gtk.Alignment w23 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
        // Container child GtkAlignment4.Gtk.Container+ContainerChild
        Gtk.HBox w24 = new Gtk.HBox ();
        w24.Spacing = 2;
        // Container child GtkHBox1.Gtk.Container+ContainerChild
        Gtk.Image w25 = new Gtk.Image ();
        w25.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-go-back", Gtk.IconSize.Menu);
        w24.Add (w25);
        // Container child GtkHBox1.Gtk.Container+ContainerChild
        Gtk.Label w27 = new Gtk.Label ();
        w24.Add (w27);
        w23.Add (w24);
        this.buttonprev.Add (w23);
        this.hbuttonbox1.Add (this.buttonprev);
        Gtk.ButtonBox.ButtonBoxChild w31 = ((Gtk.ButtonBox.ButtonBoxChild)(this.hbuttonbox1[this.buttonprev]));
        w31.Position = 1;
        w31.Expand = false;
        w31.Fill = false;
        // Container child hbuttonbox1.Gtk.ButtonBox+ButtonBoxChild
        this.buttonnext = new Gtk.Button ();
        this.buttonnext.CanFocus = true;
        this.buttonnext.Name = "buttonnext";
        this.buttonnext.UseUnderline = true;
        // Container child buttonnext.Gtk.Container+ContainerChild
        Gtk.Alignment w28 = new Gtk.Alignment (0.5F, 0.5F, 0F, 0F);
        // Container child GtkAlignment5.Gtk.Container+ContainerChild
        Gtk.HBox w29 = new Gtk.HBox ();
        w29.Spacing = 2;
        // Container child GtkHBox2.Gtk.Container+ContainerChild
        Gtk.Image w30 = new Gtk.Image ();
        w30.Pixbuf = Stetic.IconLoader.LoadIcon (this, "gtk-go-forward", Gtk.IconSize.Menu);
        w29.Add (w30);
        // Container child GtkHBox2.Gtk.Container+ContainerChild
        Gtk.Label w32 = new Gtk.Label ();
        w29.Add (w32);
        w28.Add (w29);
        this.buttonnext.Add (w28);
        this.hbuttonbox1.Add (this.buttonnext);
        Gtk.ButtonBox.ButtonBoxChild w36 = ((Gtk.ButtonBox.ButtonBoxChild)(this.hbuttonbox1[this.buttonnext]));
        w36.Position = 2;
        w36.Expand = false;
        w36.Fill = false;
        this.GtkAlignment2.Add (this.hbuttonbox1);
        this.framechange.Add (this.GtkAlignment2);
        this.labelchange = new Gtk.Label ();
        this.labelchange.Name = "labelchange";
        this.labelchange.LabelProp = Mono.Unix.Catalog.GetString ("<b>Change</b>");
        this.labelchange.UseMarkup = true;
        this.framechange.LabelWidget = this.labelchange;
        this.vbox1.Add (this.framechange);
        Gtk.Box.BoxChild w39 = ((Gtk.Box.BoxChild)(this.vbox1[this.framechange]));
        w39.Position = 4;
        w39.Expand = false;
        w39.Fill = false;
        // Container child vbox1.Gtk.Box+BoxChild
        this.checkbuttonvisibletray = new Gtk.CheckButton ();
        this.checkbuttonvisibletray.CanFocus = true;
        this.checkbuttonvisibletray.Name = "checkbuttonvisibletray";
        // UseUnderline lets an underscore in the caption mark a mnemonic key.
        this.checkbuttonvisibletray.Label = Mono.Unix.Catalog.GetString ("Show icon tray");
        this.checkbuttonvisibletray.DrawIndicator = true;
        this.checkbuttonvisibletray.UseUnderline = true;
        this.vbox1.Add (this.checkbuttonvisibletray);
        Gtk.Box.BoxChild w40 = ((Gtk.Box.BoxChild)(this.vbox1[this.checkbuttonvisibletray]));
        w40.Position = 5;
        w40.Expand = false;
        w40.Fill = false;
        this.Add (this.vbox1);
        // Widgets are created hidden in GTK, so ShowAll on the child is what makes every nested
        // widget visible.
        if ((this.Child != null)) {
            this.Child.ShowAll ();
        }
        // Starting size in pixels for when the window first appears.
        this.DefaultWidth = 452;
        this.DefaultHeight = 227;
        // The window becomes visible here, inside the constructor, so a caller wanting it hidden
        // must hide it afterwards.
        this.Show ();
        // Signals are connected last: property values set above fire nothing, while the
        // constructor's later calls to SetCurrentFolder, Spin and Active reach these handlers.
        this.DeleteEvent += new Gtk.DeleteEventHandler (this.OnDeleteEvent);
        this.filechooserbutton.CurrentFolderChanged += new System.EventHandler (this.OnFilechooserbuttonCurrentFolderChanged);
        this.spinbuttonhrs.ValueChanged += new System.EventHandler (this.OnSpinbuttonhrsValueChanged);
        this.spinbuttonmin.ValueChanged += new System.EventHandler (this.OnSpinbuttonminValueChanged);
        this.spinbuttonsec.ValueChanged += new System.EventHandler (this.OnSpinbuttonsecValueChanged);
        this.togglebuttonpause.Toggled += new System.EventHandler (this.OnTogglebuttonpauseToggled);
        this.buttonprev.Clicked += new System.EventHandler (this.OnButtonprevClicked);
        this.buttonnext.Clicked += new System.EventHandler (this.OnButtonnextClicked);
        this.checkbuttonvisibletray.Toggled += new System.EventHandler (this.OnCheckbuttonvisibletrayToggled);
    }
}
