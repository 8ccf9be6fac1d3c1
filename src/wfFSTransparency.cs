/*
 * Loads an image, turns each of its pixels into an alpha value and stores the result as an 8-bit
 * indexed texture, which can be saved as a BMP file. The alpha comes from one of three modes: an
 * exact color mask, a weighted luminance band, or the distance from a target color. The loaded
 * image is kept as a 24bpp copy in bitmap. Generate can first scale that copy to power-of-two
 * dimensions in scaledBitmap, then writes one palette index per pixel into textureBitmap, whose
 * palette supplies the color for each alpha. The two picture boxes paint these bitmaps centered,
 * shrunk to fit or cropped, and eyedropperMode makes mouse moves over the image pick a color.
 */
using System;
using System.Drawing; 
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace FSTransparency {
public class wfFSTransparency : System.Windows.Forms.Form {
	[DllImport("gdi32")]
	private static extern uint GetPixel (IntPtr hDC, int x, int y);

	/// <summary>
	/// Fallback weights used when a weight box can't be parsed; Generate divides the weighted
	/// channel sum by the total of the weights, which for these three is 100.
	/// </summary>
	private const int RED_LUMINANCE = 30;
	private const int GREEN_LUMINANCE = 59;
	private const int BLUE_LUMINANCE = 11;
	/// <summary>
	/// The loaded image as a 24bpp copy; it is null until an image opens, and Generate and
	/// pbImage_Paint return early while it is null.
	/// </summary>
	private Bitmap bitmap = null;
	/// <summary>
	/// Source of the last Generate: either a resampled copy or the very same object as bitmap when
	/// scaling is off.
	/// </summary>
	private Bitmap scaledBitmap = null;
	/// <summary>
	/// Result of Generate, with one byte per pixel whose value is the computed alpha; the palette
	/// maps each index to a color.
	/// </summary>
	private Bitmap textureBitmap = null;
	/// <summary>
	/// Created once and reused, so edits made in the palette dialog persist between openings;
	/// pbPalette_Paint reads entries 0 to 255 of its Palette.
	/// </summary>
	private wfPalette paletteForm;
	/// <summary>
	/// 0 means the eyedropper is off, 1 picks the proximity target color and 2 picks the mask's
	/// transparent color.
	/// </summary>
	private int eyedropperMode = 0;

	private System.Windows.Forms.MainMenu mainMenu1;
	private System.Windows.Forms.MenuItem menuItem1;
	private System.Windows.Forms.MenuItem menuItem3;
	private System.Windows.Forms.PictureBox pbImage;
	private System.Windows.Forms.MenuItem miFileOpen;
	private System.Windows.Forms.MenuItem miFileExit;
	private System.Windows.Forms.Label label6;
	private System.Windows.Forms.Label label7;
	private System.Windows.Forms.PictureBox pbTexture;
	private System.Windows.Forms.PictureBox pbTextureColor;
	private System.Windows.Forms.TextBox tbOpaqueLuminance;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.TextBox tbTransparentLuminance;
	private System.Windows.Forms.TextBox tbTransparentAlpha;
	private System.Windows.Forms.TextBox tbOpaqueAlpha;
	private System.Windows.Forms.CheckBox cbScaleTexture;
	private System.Windows.Forms.TextBox tbWidth;
	private System.Windows.Forms.TextBox tbHeight;
	private System.Windows.Forms.Button bGenerate;
	private System.Windows.Forms.Label lImage;
	private System.Windows.Forms.Label lTexture;
	private System.Windows.Forms.OpenFileDialog ofdImage;
	private System.Windows.Forms.SaveFileDialog sfdTexture;
	private System.Windows.Forms.MenuItem miFileSaveAs;
	private System.Windows.Forms.ColorDialog cdMain;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.RadioButton rbLuminance;
	private System.Windows.Forms.RadioButton rbColorProximity;
	private System.Windows.Forms.GroupBox gbLuminance;
	private System.Windows.Forms.GroupBox gbColorProximity;
	private System.Windows.Forms.PictureBox pbTargetColor;
	private System.Windows.Forms.TextBox tbColorRange;
	private System.Windows.Forms.MenuItem menuItem2;
	private System.Windows.Forms.Label label13;
	private System.Windows.Forms.PictureBox pbBackgroundColor;
	private System.Windows.Forms.Button bEyedropper;
	private System.Windows.Forms.MenuItem miHelpAbout;
	private System.Windows.Forms.ToolTip ttMain;
	private System.Windows.Forms.Label label15;
	private System.Windows.Forms.Label label16;
	private System.Windows.Forms.Label label17;
	private System.Windows.Forms.TextBox tbRed;
	private System.Windows.Forms.TextBox tbGreen;
	private System.Windows.Forms.TextBox tbBlue;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.GroupBox groupBox3;
	private System.Windows.Forms.Label label18;
	private System.Windows.Forms.Label label19;
	private System.Windows.Forms.GroupBox groupBox4;
	private System.Windows.Forms.Label label20;
	private System.Windows.Forms.Label label21;
	private System.Windows.Forms.GroupBox groupBox5;
	private System.Windows.Forms.Label label22;
	private System.Windows.Forms.Label label23;
	private System.Windows.Forms.Label label24;
	private System.Windows.Forms.RadioButton rbPalette;
	private System.Windows.Forms.RadioButton rbOriginal;
	private System.Windows.Forms.RadioButton rbSolidColor;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.Label label8;
	private System.Windows.Forms.RadioButton rbColorMask;
	private System.Windows.Forms.GroupBox gbColorMask;
	private System.Windows.Forms.PictureBox pbTransparentColor;
	private System.Windows.Forms.Label label9;
	private System.Windows.Forms.CheckBox cbAutosizeImage;
	private System.Windows.Forms.CheckBox cbAutosizeTexture;
	private System.Windows.Forms.Button bTransparentEyedropper;
	private System.Windows.Forms.PictureBox pbPalette;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public wfFSTransparency () {
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		// The designer checks rbLuminance before the handler is attached, so the event never
		// fired; this call hides the proximity box, which the designer leaves visible, and shows
		// the luminance box.
		rbLuminance_CheckedChanged ( this, EventArgs.Empty );
		paletteForm = new wfPalette ();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose (bool disposing) {
		if (disposing)
			if (components != null)
				components.Dispose ();
		base.Dispose (disposing);
	}

	//This method is required for Windows Forms designer support.
	//Do not change the method contents inside the source code editor. The Forms designer might
	//not be able to load this method if it was changed manually.
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container ();
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (wfFSTransparency));
		this.pbImage = new System.Windows.Forms.PictureBox ();
		this.mainMenu1 = new System.Windows.Forms.MainMenu ();
		this.menuItem1 = new System.Windows.Forms.MenuItem ();
		this.miFileOpen = new System.Windows.Forms.MenuItem ();
		this.miFileSaveAs = new System.Windows.Forms.MenuItem ();
		this.menuItem3 = new System.Windows.Forms.MenuItem ();
		this.miFileExit = new System.Windows.Forms.MenuItem ();
		this.menuItem2 = new System.Windows.Forms.MenuItem ();
		this.miHelpAbout = new System.Windows.Forms.MenuItem ();
		this.pbTexture = new System.Windows.Forms.PictureBox ();
		this.label6 = new System.Windows.Forms.Label ();
		this.label7 = new System.Windows.Forms.Label ();
		this.pbTextureColor = new System.Windows.Forms.PictureBox ();
		this.tbOpaqueLuminance = new System.Windows.Forms.TextBox ();
		this.label1 = new System.Windows.Forms.Label ();
		this.tbTransparentLuminance = new System.Windows.Forms.TextBox ();
		this.tbTransparentAlpha = new System.Windows.Forms.TextBox ();
		this.tbOpaqueAlpha = new System.Windows.Forms.TextBox ();
		this.cbScaleTexture = new System.Windows.Forms.CheckBox ();
		this.tbWidth = new System.Windows.Forms.TextBox ();
		this.tbHeight = new System.Windows.Forms.TextBox ();
		this.bGenerate = new System.Windows.Forms.Button ();
		this.lImage = new System.Windows.Forms.Label ();
		this.lTexture = new System.Windows.Forms.Label ();
		this.ofdImage = new System.Windows.Forms.OpenFileDialog ();
		this.sfdTexture = new System.Windows.Forms.SaveFileDialog ();
		this.cdMain = new System.Windows.Forms.ColorDialog ();
		this.rbLuminance = new System.Windows.Forms.RadioButton ();
		this.rbColorProximity = new System.Windows.Forms.RadioButton ();
		this.gbLuminance = new System.Windows.Forms.GroupBox ();
		this.tbRed = new System.Windows.Forms.TextBox ();
		this.tbGreen = new System.Windows.Forms.TextBox ();
		this.tbBlue = new System.Windows.Forms.TextBox ();
		this.label15 = new System.Windows.Forms.Label ();
		this.label16 = new System.Windows.Forms.Label ();
		this.label17 = new System.Windows.Forms.Label ();
		this.label2 = new System.Windows.Forms.Label ();
		this.label5 = new System.Windows.Forms.Label ();
		this.gbColorProximity = new System.Windows.Forms.GroupBox ();
		this.label3 = new System.Windows.Forms.Label ();
		this.pbTargetColor = new System.Windows.Forms.PictureBox ();
		this.label4 = new System.Windows.Forms.Label ();
		this.tbColorRange = new System.Windows.Forms.TextBox ();
		this.bEyedropper = new System.Windows.Forms.Button ();
		this.label13 = new System.Windows.Forms.Label ();
		this.pbBackgroundColor = new System.Windows.Forms.PictureBox ();
		this.ttMain = new System.Windows.Forms.ToolTip (this.components);
		this.rbColorMask = new System.Windows.Forms.RadioButton ();
		this.rbPalette = new System.Windows.Forms.RadioButton ();
		this.rbOriginal = new System.Windows.Forms.RadioButton ();
		this.rbSolidColor = new System.Windows.Forms.RadioButton ();
		this.pbTransparentColor = new System.Windows.Forms.PictureBox ();
		this.bTransparentEyedropper = new System.Windows.Forms.Button ();
		this.groupBox2 = new System.Windows.Forms.GroupBox ();
		this.groupBox3 = new System.Windows.Forms.GroupBox ();
		this.label18 = new System.Windows.Forms.Label ();
		this.label19 = new System.Windows.Forms.Label ();
		this.groupBox4 = new System.Windows.Forms.GroupBox ();
		this.label20 = new System.Windows.Forms.Label ();
		this.label21 = new System.Windows.Forms.Label ();
		this.label8 = new System.Windows.Forms.Label ();
		this.groupBox5 = new System.Windows.Forms.GroupBox ();
		this.pbPalette = new System.Windows.Forms.PictureBox ();
		this.label22 = new System.Windows.Forms.Label ();
		this.label23 = new System.Windows.Forms.Label ();
		this.label24 = new System.Windows.Forms.Label ();
		this.gbColorMask = new System.Windows.Forms.GroupBox ();
		this.label9 = new System.Windows.Forms.Label ();
		this.cbAutosizeImage = new System.Windows.Forms.CheckBox ();
		this.cbAutosizeTexture = new System.Windows.Forms.CheckBox ();
		this.gbLuminance.SuspendLayout();
		this.gbColorProximity.SuspendLayout();
		this.groupBox2.SuspendLayout();
		this.groupBox3.SuspendLayout();
		this.groupBox4.SuspendLayout();
		this.groupBox5.SuspendLayout();
		this.gbColorMask.SuspendLayout();
		this.SuspendLayout();
		// 
		// pbImage
		// 
		this.pbImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbImage.Cursor = System.Windows.Forms.Cursors.Hand;
		this.pbImage.Location = new System.Drawing.Point ( 8, 128 );
		this.pbImage.Name = "pbImage";
		this.pbImage.Size = new System.Drawing.Size ( 488, 488 );
		this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
		this.pbImage.TabIndex = 1;
		this.pbImage.TabStop = false;
		this.ttMain.SetToolTip (this.pbImage, "Click to open an image (or select a color in eyedropper mode)");
		this.pbImage.Click += new System.EventHandler(this.pbImage_Click);
		this.pbImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbImage_MouseMove);
		this.pbImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbImage_MouseUp);
		this.pbImage.Paint += new System.Windows.Forms.PaintEventHandler(this.pbImage_Paint);
		this.pbImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbImage_MouseDown);
		// 
		// mainMenu1
		// 
		this.mainMenu1.MenuItems.AddRange (
			new System.Windows.Forms.MenuItem[] {
													this.menuItem1,
													this.menuItem2} );
		// 
		// menuItem1
		// 
		this.menuItem1.Index = 0;
		this.menuItem1.MenuItems.AddRange (
			new System.Windows.Forms.MenuItem[] {
													this.miFileOpen,
													this.miFileSaveAs,
													this.menuItem3,
													this.miFileExit} );
		this.menuItem1.Text = "&File";
		// 
		// miFileOpen
		// 
		this.miFileOpen.Index = 0;
		this.miFileOpen.Text = "&Open Image...";
		this.miFileOpen.Click += new System.EventHandler(this.miFileOpen_Click);
		// 
		// miFileSaveAs
		// 
		this.miFileSaveAs.Index = 1;
		this.miFileSaveAs.Text = "Save Texture &As...";
		this.miFileSaveAs.Click += new System.EventHandler(this.miFileSaveAs_Click);
		// 
		// menuItem3
		// 
		this.menuItem3.Index = 2;
		this.menuItem3.Text = "-";
		// 
		// miFileExit
		// 
		this.miFileExit.Index = 3;
		this.miFileExit.Text = "E&xit";
		this.miFileExit.Click += new System.EventHandler(this.miFileExit_Click);
		// 
		// menuItem2
		// 
		this.menuItem2.Index = 1;
		this.menuItem2.MenuItems.AddRange (
			new System.Windows.Forms.MenuItem[] {
													this.miHelpAbout} );
		this.menuItem2.Text = "&Help";
		// 
		// miHelpAbout
		// 
		this.miHelpAbout.Index = 0;
		this.miHelpAbout.Text = "&About...";
		this.miHelpAbout.Click += new System.EventHandler(this.miHelpAbout_Click);
		// 
		// pbTexture
		// 
		this.pbTexture.BackColor = System.Drawing.Color.Black;
		this.pbTexture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbTexture.Cursor = System.Windows.Forms.Cursors.Hand;
		this.pbTexture.Location = new System.Drawing.Point ( 512, 128 );
		this.pbTexture.Name = "pbTexture";
		this.pbTexture.Size = new System.Drawing.Size ( 488, 488 );
		this.pbTexture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
		this.pbTexture.TabIndex = 1;
		this.pbTexture.TabStop = false;
		this.ttMain.SetToolTip (this.pbTexture, "Click to save texture");
		this.pbTexture.Click += new System.EventHandler(this.pbTexture_Click);
		this.pbTexture.Paint += new System.Windows.Forms.PaintEventHandler(this.pbTexture_Paint);
		// 
		// label6
		// 
		this.label6.Location = new System.Drawing.Point ( 8, 104 );
		this.label6.Name = "label6";
		this.label6.TabIndex = 3;
		this.label6.Text = "Original Image:";
		this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label7
		// 
		this.label7.Location = new System.Drawing.Point ( 512, 104 );
		this.label7.Name = "label7";
		this.label7.TabIndex = 5;
		this.label7.Text = "Texture:";
		this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// pbTextureColor
		// 
		this.pbTextureColor.BackColor = System.Drawing.Color.White;
		this.pbTextureColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbTextureColor.Cursor = System.Windows.Forms.Cursors.Hand;
		this.pbTextureColor.Location = new System.Drawing.Point ( 160, 16 );
		this.pbTextureColor.Name = "pbTextureColor";
		this.pbTextureColor.Size = new System.Drawing.Size ( 32, 24 );
		this.pbTextureColor.TabIndex = 14;
		this.pbTextureColor.TabStop = false;
		this.ttMain.SetToolTip (this.pbTextureColor, "Texture color");
		this.pbTextureColor.Click += new System.EventHandler(this.pbTextureColor_Click);
		// 
		// tbOpaqueLuminance
		// 
		this.tbOpaqueLuminance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tbOpaqueLuminance.Location = new System.Drawing.Point ( 80, 40 );
		this.tbOpaqueLuminance.Name = "tbOpaqueLuminance";
		this.tbOpaqueLuminance.Size = new System.Drawing.Size ( 32, 20 );
		this.tbOpaqueLuminance.TabIndex = 3;
		this.tbOpaqueLuminance.Text = "255";
		this.ttMain.SetToolTip (this.tbOpaqueLuminance, "Luminance value that will correspond to highest alpha value");
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point ( 8, 16 );
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size ( 88, 24 );
		this.label1.TabIndex = 0;
		this.label1.Text = "Range [0..255]";
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// tbTransparentLuminance
		// 
		this.tbTransparentLuminance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tbTransparentLuminance.Location = new System.Drawing.Point ( 80, 64 );
		this.tbTransparentLuminance.Name = "tbTransparentLuminance";
		this.tbTransparentLuminance.Size = new System.Drawing.Size ( 32, 20 );
		this.tbTransparentLuminance.TabIndex = 1;
		this.tbTransparentLuminance.Text = "0";
		this.ttMain.SetToolTip (this.tbTransparentLuminance, "Luminance value that will correspond to lowest alpha value");
		// 
		// tbTransparentAlpha
		// 
		this.tbTransparentAlpha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tbTransparentAlpha.Location = new System.Drawing.Point ( 80, 64 );
		this.tbTransparentAlpha.Name = "tbTransparentAlpha";
		this.tbTransparentAlpha.Size = new System.Drawing.Size ( 32, 20 );
		this.tbTransparentAlpha.TabIndex = 9;
		this.tbTransparentAlpha.Text = "0";
		this.ttMain.SetToolTip (this.tbTransparentAlpha, "Lowest alpha value in texture");
		// 
		// tbOpaqueAlpha
		// 
		this.tbOpaqueAlpha.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tbOpaqueAlpha.Location = new System.Drawing.Point ( 80, 40 );
		this.tbOpaqueAlpha.Name = "tbOpaqueAlpha";
		this.tbOpaqueAlpha.Size = new System.Drawing.Size ( 32, 20 );
		this.tbOpaqueAlpha.TabIndex = 11;
		this.tbOpaqueAlpha.Text = "255";
		this.ttMain.SetToolTip (this.tbOpaqueAlpha, "Highest alpha value in texture");
		// 
		// cbScaleTexture
		// 
		this.cbScaleTexture.Checked = true;
		this.cbScaleTexture.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cbScaleTexture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cbScaleTexture.Location = new System.Drawing.Point ( 8, 16 );
		this.cbScaleTexture.Name = "cbScaleTexture";
		this.cbScaleTexture.Size = new System.Drawing.Size ( 96, 24 );
		this.cbScaleTexture.TabIndex = 3;
		this.cbScaleTexture.Text = "Scale texture:";
		this.ttMain.SetToolTip (this.cbScaleTexture, "Check to scale the generated texture");
		// 
		// tbWidth
		// 
		this.tbWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tbWidth.Location = new System.Drawing.Point ( 72, 40 );
		this.tbWidth.Name = "tbWidth";
		this.tbWidth.Size = new System.Drawing.Size ( 32, 20 );
		this.tbWidth.TabIndex = 5;
		this.tbWidth.Text = "512";
		this.ttMain.SetToolTip (this.tbWidth, "Texture width in pixels");
		// 
		// tbHeight
		// 
		this.tbHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tbHeight.Location = new System.Drawing.Point ( 72, 64 );
		this.tbHeight.Name = "tbHeight";
		this.tbHeight.Size = new System.Drawing.Size ( 32, 20 );
		this.tbHeight.TabIndex = 7;
		this.tbHeight.Text = "512";
		this.ttMain.SetToolTip (this.tbHeight, "Texture height in pixels");
		// 
		// bGenerate
		// 
		this.bGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bGenerate.Location = new System.Drawing.Point ( 928, 624 );
		this.bGenerate.Name = "bGenerate";
		this.bGenerate.Size = new System.Drawing.Size ( 72, 24 );
		this.bGenerate.TabIndex = 8;
		this.bGenerate.Text = "Generate";
		this.ttMain.SetToolTip (this.bGenerate, "Generate texture with current settings");
		this.bGenerate.Click += new System.EventHandler(this.bGenerate_Click);
		// 
		// lImage
		// 
		this.lImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.lImage.Location = new System.Drawing.Point ( 8, 624 );
		this.lImage.Name = "lImage";
		this.lImage.Size = new System.Drawing.Size ( 488, 24 );
		this.lImage.TabIndex = 4;
		this.lImage.Text = "No image loaded";
		this.lImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// lTexture
		// 
		this.lTexture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.lTexture.Location = new System.Drawing.Point ( 512, 624 );
		this.lTexture.Name = "lTexture";
		this.lTexture.Size = new System.Drawing.Size ( 216, 24 );
		this.lTexture.TabIndex = 6;
		this.lTexture.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// ofdImage
		// 
		this.ofdImage.DefaultExt = "*.bmp";
		this.ofdImage.Filter = "Bitmap Files (*.bmp)|*.bmp|GIF Files (*.gif)|*.gif|JPEG Files (*.jpg)|*.jpg|All Files (*.*)|" + "*.*";
		this.ofdImage.Title = "Open Image";
		// 
		// sfdTexture
		// 
		this.sfdTexture.DefaultExt = "*.bmp";
		this.sfdTexture.Filter = "Bitmap Files (*.bmp)|*.bmp";
		this.sfdTexture.Title = "Save Texture As";
		// 
		// rbLuminance
		// 
		this.rbLuminance.Checked = true;
		this.rbLuminance.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.rbLuminance.Location = new System.Drawing.Point ( 8, 40 );
		this.rbLuminance.Name = "rbLuminance";
		this.rbLuminance.Size = new System.Drawing.Size ( 80, 24 );
		this.rbLuminance.TabIndex = 1;
		this.rbLuminance.TabStop = true;
		this.rbLuminance.Text = "Luminance";
		this.ttMain.SetToolTip (this.rbLuminance, "Luminance mode generates alpha values based on a color\'s brightness");
		this.rbLuminance.CheckedChanged += new System.EventHandler(this.rbLuminance_CheckedChanged);
		// 
		// rbColorProximity
		// 
		this.rbColorProximity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.rbColorProximity.Location = new System.Drawing.Point ( 8, 64 );
		this.rbColorProximity.Name = "rbColorProximity";
		this.rbColorProximity.TabIndex = 2;
		this.rbColorProximity.Text = "Color proximity";
		this.ttMain.SetToolTip (this.rbColorProximity, "Color proximity mode generates alpha values based on a color\'s proximity to a tar" + "get color");
		this.rbColorProximity.CheckedChanged += new System.EventHandler(this.rbColorProximity_CheckedChanged);
		// 
		// gbLuminance
		// 
		this.gbLuminance.Controls.AddRange (
			new System.Windows.Forms.Control[] {
												   this.tbOpaqueLuminance,
												   this.tbTransparentLuminance,
												   this.label1,
												   this.tbRed,
												   this.tbGreen,
												   this.tbBlue,
												   this.label15,
												   this.label16,
												   this.label17,
												   this.label2,
												   this.label5} );
		this.gbLuminance.Location = new System.Drawing.Point ( 144, 0 );
		this.gbLuminance.Name = "gbLuminance";
		this.gbLuminance.Size = new System.Drawing.Size ( 280, 96 );
		this.gbLuminance.TabIndex = 1;
		this.gbLuminance.TabStop = false;
		this.gbLuminance.Text = "Luminance";
		this.gbLuminance.Visible = false;
		// 
		// tbRed
		// 
		this.tbRed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tbRed.Location = new System.Drawing.Point ( 240, 16 );
		this.tbRed.Name = "tbRed";
		this.tbRed.Size = new System.Drawing.Size ( 24, 20 );
		this.tbRed.TabIndex = 6;
		this.tbRed.Text = "30";
		this.ttMain.SetToolTip (this.tbRed, "Red component weight in determining luminance");
		// 
		// tbGreen
		// 
		this.tbGreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tbGreen.Location = new System.Drawing.Point ( 240, 40 );
		this.tbGreen.Name = "tbGreen";
		this.tbGreen.Size = new System.Drawing.Size ( 24, 20 );
		this.tbGreen.TabIndex = 8;
		this.tbGreen.Text = "59";
		this.ttMain.SetToolTip (this.tbGreen, "Green component weight in determining luminance");
		// 
		// tbBlue
		// 
		this.tbBlue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tbBlue.Location = new System.Drawing.Point ( 240, 64 );
		this.tbBlue.Name = "tbBlue";
		this.tbBlue.Size = new System.Drawing.Size ( 24, 20 );
		this.tbBlue.TabIndex = 10;
		this.tbBlue.Text = "11";
		this.ttMain.SetToolTip (this.tbBlue, "Blue component weight in determining luminance");
		// 
		// label15
		// 
		this.label15.Location = new System.Drawing.Point ( 160, 64 );
		this.label15.Name = "label15";
		this.label15.Size = new System.Drawing.Size ( 80, 24 );
		this.label15.TabIndex = 9;
		this.label15.Text = "Blue factor:";
		this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label16
		// 
		this.label16.Location = new System.Drawing.Point ( 160, 40 );
		this.label16.Name = "label16";
		this.label16.Size = new System.Drawing.Size ( 80, 24 );
		this.label16.TabIndex = 7;
		this.label16.Text = "Green factor:";
		this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label17
		// 
		this.label17.Location = new System.Drawing.Point ( 160, 16 );
		this.label17.Name = "label17";
		this.label17.Size = new System.Drawing.Size ( 80, 24 );
		this.label17.TabIndex = 5;
		this.label17.Text = "Red factor:";
		this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point ( 16, 40 );
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size ( 56, 24 );
		this.label2.TabIndex = 4;
		this.label2.Text = "Highest:";
		this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label5
		// 
		this.label5.Location = new System.Drawing.Point ( 16, 64 );
		this.label5.Name = "label5";
		this.label5.Size = new System.Drawing.Size ( 56, 24 );
		this.label5.TabIndex = 4;
		this.label5.Text = "Lowest:";
		this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// gbColorProximity
		// 
		this.gbColorProximity.Controls.AddRange (
			new System.Windows.Forms.Control[] {
												   this.label3,
												   this.pbTargetColor,
												   this.label4,
												   this.tbColorRange,
												   this.bEyedropper} );
		this.gbColorProximity.Location = new System.Drawing.Point ( 144, 0 );
		this.gbColorProximity.Name = "gbColorProximity";
		this.gbColorProximity.Size = new System.Drawing.Size ( 280, 96 );
		this.gbColorProximity.TabIndex = 2;
		this.gbColorProximity.TabStop = false;
		this.gbColorProximity.Text = "Color Proximity";
		// 
		// label3
		// 
		this.label3.Location = new System.Drawing.Point ( 8, 16 );
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size ( 88, 24 );
		this.label3.TabIndex = 0;
		this.label3.Text = "Target color:";
		this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// pbTargetColor
		// 
		this.pbTargetColor.BackColor = System.Drawing.Color.White;
		this.pbTargetColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbTargetColor.Cursor = System.Windows.Forms.Cursors.Hand;
		this.pbTargetColor.Location = new System.Drawing.Point ( 152, 16 );
		this.pbTargetColor.Name = "pbTargetColor";
		this.pbTargetColor.Size = new System.Drawing.Size ( 32, 24 );
		this.pbTargetColor.TabIndex = 14;
		this.pbTargetColor.TabStop = false;
		this.ttMain.SetToolTip (this.pbTargetColor, "Target color in original image");
		this.pbTargetColor.Click += new System.EventHandler(this.pbTargetColor_Click);
		// 
		// label4
		// 
		this.label4.Location = new System.Drawing.Point ( 8, 48 );
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size ( 120, 24 );
		this.label4.TabIndex = 2;
		this.label4.Text = "Color range [0..255]:";
		this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// tbColorRange
		// 
		this.tbColorRange.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.tbColorRange.Location = new System.Drawing.Point ( 152, 48 );
		this.tbColorRange.Name = "tbColorRange";
		this.tbColorRange.Size = new System.Drawing.Size ( 32, 20 );
		this.tbColorRange.TabIndex = 3;
		this.tbColorRange.Text = "64";
		this.ttMain.SetToolTip (this.tbColorRange, "Color range to match with texture alpha range");
		// 
		// bEyedropper
		// 
		this.bEyedropper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bEyedropper.Image = ((System.Drawing.Image)(resources.GetObject ("bEyedropper.Image")));
		this.bEyedropper.Location = new System.Drawing.Point ( 120, 16 );
		this.bEyedropper.Name = "bEyedropper";
		this.bEyedropper.Size = new System.Drawing.Size ( 24, 24 );
		this.bEyedropper.TabIndex = 1;
		this.ttMain.SetToolTip (this.bEyedropper, "Eyedropper tool allows a color to be selected from the original image");
		this.bEyedropper.Click += new System.EventHandler(this.bEyedropper_Click);
		// 
		// label13
		// 
		this.label13.Location = new System.Drawing.Point ( 752, 624 );
		this.label13.Name = "label13";
		this.label13.Size = new System.Drawing.Size ( 104, 24 );
		this.label13.TabIndex = 7;
		this.label13.Text = "Background color:";
		this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// pbBackgroundColor
		// 
		this.pbBackgroundColor.BackColor = System.Drawing.Color.Black;
		this.pbBackgroundColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbBackgroundColor.Cursor = System.Windows.Forms.Cursors.Hand;
		this.pbBackgroundColor.Location = new System.Drawing.Point ( 864, 624 );
		this.pbBackgroundColor.Name = "pbBackgroundColor";
		this.pbBackgroundColor.Size = new System.Drawing.Size ( 32, 24 );
		this.pbBackgroundColor.TabIndex = 14;
		this.pbBackgroundColor.TabStop = false;
		this.ttMain.SetToolTip (this.pbBackgroundColor, "Background color for display purposes only");
		this.pbBackgroundColor.Click += new System.EventHandler(this.pbBackgroundColor_Click);
		// 
		// rbColorMask
		// 
		this.rbColorMask.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.rbColorMask.Location = new System.Drawing.Point ( 8, 16 );
		this.rbColorMask.Name = "rbColorMask";
		this.rbColorMask.Size = new System.Drawing.Size ( 80, 24 );
		this.rbColorMask.TabIndex = 1;
		this.rbColorMask.Text = "Color Mask";
		this.ttMain.SetToolTip (this.rbColorMask, "Color mask mode uses a mask color to determine transparent areas");
		this.rbColorMask.CheckedChanged += new System.EventHandler(this.rbColorMask_CheckedChanged);
		// 
		// rbPalette
		// 
		this.rbPalette.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.rbPalette.Location = new System.Drawing.Point ( 208, 16 );
		this.rbPalette.Name = "rbPalette";
		this.rbPalette.Size = new System.Drawing.Size ( 64, 24 );
		this.rbPalette.TabIndex = 1;
		this.rbPalette.Text = "Palette";
		this.ttMain.SetToolTip (this.rbPalette, "Palette mode uses a range of colors with varying alpha levels");
		// 
		// rbOriginal
		// 
		this.rbOriginal.Enabled = false;
		this.rbOriginal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.rbOriginal.Location = new System.Drawing.Point ( 8, 16 );
		this.rbOriginal.Name = "rbOriginal";
		this.rbOriginal.Size = new System.Drawing.Size ( 72, 24 );
		this.rbOriginal.TabIndex = 1;
		this.rbOriginal.Text = "Original";
		this.ttMain.SetToolTip (this.rbOriginal, "Original mode attempts to maintain the original colors of the image");
		// 
		// rbSolidColor
		// 
		this.rbSolidColor.Checked = true;
		this.rbSolidColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.rbSolidColor.Location = new System.Drawing.Point ( 80, 16 );
		this.rbSolidColor.Name = "rbSolidColor";
		this.rbSolidColor.Size = new System.Drawing.Size ( 80, 24 );
		this.rbSolidColor.TabIndex = 1;
		this.rbSolidColor.TabStop = true;
		this.rbSolidColor.Text = "Solid color:";
		this.ttMain.SetToolTip (this.rbSolidColor, "Solid color mode uses a single color with varying alpha values");
		// 
		// pbTransparentColor
		// 
		this.pbTransparentColor.BackColor = System.Drawing.Color.White;
		this.pbTransparentColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbTransparentColor.Cursor = System.Windows.Forms.Cursors.Hand;
		this.pbTransparentColor.Location = new System.Drawing.Point ( 152, 16 );
		this.pbTransparentColor.Name = "pbTransparentColor";
		this.pbTransparentColor.Size = new System.Drawing.Size ( 32, 24 );
		this.pbTransparentColor.TabIndex = 14;
		this.pbTransparentColor.TabStop = false;
		this.ttMain.SetToolTip (this.pbTransparentColor, "Color in original image that will be transparent in texture");
		this.pbTransparentColor.Click += new System.EventHandler(this.pbTransparentColor_Click);
		// 
		// bTransparentEyedropper
		// 
		this.bTransparentEyedropper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bTransparentEyedropper.Image = ((System.Drawing.Image)(resources.GetObject ("bTransparentEyedropper.Image")));
		this.bTransparentEyedropper.Location = new System.Drawing.Point ( 120, 16 );
		this.bTransparentEyedropper.Name = "bTransparentEyedropper";
		this.bTransparentEyedropper.Size = new System.Drawing.Size ( 24, 24 );
		this.bTransparentEyedropper.TabIndex = 15;
		this.ttMain.SetToolTip (this.bTransparentEyedropper, "Eyedropper tool allows a color to be selected from the original image");
		this.bTransparentEyedropper.Click += new System.EventHandler(this.bTransparentEyedropper_Click);
		// 
		// groupBox2
		// 
		this.groupBox2.Controls.AddRange (
			new System.Windows.Forms.Control[] {
												   this.rbColorMask,
												   this.rbLuminance,
												   this.rbColorProximity} );
		this.groupBox2.Location = new System.Drawing.Point ( 8, 0 );
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size ( 120, 96 );
		this.groupBox2.TabIndex = 15;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "Alpha Mode";
		// 
		// groupBox3
		// 
		this.groupBox3.Controls.AddRange (
			new System.Windows.Forms.Control[] {
												   this.label18,
												   this.label19,
												   this.cbScaleTexture,
												   this.tbWidth,
												   this.tbHeight} );
		this.groupBox3.Location = new System.Drawing.Point ( 440, 0 );
		this.groupBox3.Name = "groupBox3";
		this.groupBox3.Size = new System.Drawing.Size ( 120, 96 );
		this.groupBox3.TabIndex = 16;
		this.groupBox3.TabStop = false;
		this.groupBox3.Text = "Texture Size";
		// 
		// label18
		// 
		this.label18.Location = new System.Drawing.Point ( 16, 40 );
		this.label18.Name = "label18";
		this.label18.Size = new System.Drawing.Size ( 48, 24 );
		this.label18.TabIndex = 4;
		this.label18.Text = "Width:";
		this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label19
		// 
		this.label19.Location = new System.Drawing.Point ( 16, 64 );
		this.label19.Name = "label19";
		this.label19.Size = new System.Drawing.Size ( 48, 24 );
		this.label19.TabIndex = 4;
		this.label19.Text = "Height:";
		this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// groupBox4
		// 
		this.groupBox4.Controls.AddRange (
			new System.Windows.Forms.Control[] {
												   this.label20,
												   this.label21,
												   this.tbOpaqueAlpha,
												   this.tbTransparentAlpha,
												   this.label8} );
		this.groupBox4.Location = new System.Drawing.Point ( 576, 0 );
		this.groupBox4.Name = "groupBox4";
		this.groupBox4.Size = new System.Drawing.Size ( 128, 96 );
		this.groupBox4.TabIndex = 17;
		this.groupBox4.TabStop = false;
		this.groupBox4.Text = "Texture Alpha";
		// 
		// label20
		// 
		this.label20.Location = new System.Drawing.Point ( 16, 40 );
		this.label20.Name = "label20";
		this.label20.Size = new System.Drawing.Size ( 56, 24 );
		this.label20.TabIndex = 4;
		this.label20.Text = "Highest:";
		this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label21
		// 
		this.label21.Location = new System.Drawing.Point ( 16, 64 );
		this.label21.Name = "label21";
		this.label21.Size = new System.Drawing.Size ( 56, 24 );
		this.label21.TabIndex = 4;
		this.label21.Text = "Lowest:";
		this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label8
		// 
		this.label8.Location = new System.Drawing.Point ( 8, 16 );
		this.label8.Name = "label8";
		this.label8.Size = new System.Drawing.Size ( 88, 24 );
		this.label8.TabIndex = 0;
		this.label8.Text = "Range [0..255]";
		this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// groupBox5
		// 
		this.groupBox5.Controls.AddRange (
			new System.Windows.Forms.Control[] {
												   this.pbPalette,
												   this.rbPalette,
												   this.rbOriginal,
												   this.label22,
												   this.label23,
												   this.rbSolidColor,
												   this.label24,
												   this.pbTextureColor} );
		this.groupBox5.Location = new System.Drawing.Point ( 720, 0 );
		this.groupBox5.Name = "groupBox5";
		this.groupBox5.Size = new System.Drawing.Size ( 280, 96 );
		this.groupBox5.TabIndex = 15;
		this.groupBox5.TabStop = false;
		this.groupBox5.Text = "Texture Color";
		// 
		// pbPalette
		// 
		this.pbPalette.BackColor = System.Drawing.Color.Black;
		this.pbPalette.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbPalette.Cursor = System.Windows.Forms.Cursors.Hand;
		this.pbPalette.Location = new System.Drawing.Point ( 8, 64 );
		this.pbPalette.Name = "pbPalette";
		this.pbPalette.Size = new System.Drawing.Size ( 258, 24 );
		this.pbPalette.TabIndex = 2;
		this.pbPalette.TabStop = false;
		this.ttMain.SetToolTip (this.pbPalette, "Color palette for palette mode; click to edit");
		this.pbPalette.Click += new System.EventHandler(this.pbPalette_Click);
		this.pbPalette.Paint += new System.Windows.Forms.PaintEventHandler(this.pbPalette_Paint);
		// 
		// label22
		// 
		this.label22.Location = new System.Drawing.Point ( 8, 48 );
		this.label22.Name = "label22";
		this.label22.Size = new System.Drawing.Size ( 80, 16 );
		this.label22.TabIndex = 4;
		this.label22.Text = "Transparent";
		this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// label23
		// 
		this.label23.Location = new System.Drawing.Point ( 184, 48 );
		this.label23.Name = "label23";
		this.label23.Size = new System.Drawing.Size ( 80, 16 );
		this.label23.TabIndex = 4;
		this.label23.Text = "Opaque";
		this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// label24
		// 
		this.label24.Location = new System.Drawing.Point ( 96, 48 );
		this.label24.Name = "label24";
		this.label24.Size = new System.Drawing.Size ( 80, 16 );
		this.label24.TabIndex = 4;
		this.label24.Text = "Palette";
		this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// gbColorMask
		// 
		this.gbColorMask.Controls.AddRange (
			new System.Windows.Forms.Control[] {
												   this.bTransparentEyedropper,
												   this.pbTransparentColor,
												   this.label9} );
		this.gbColorMask.Location = new System.Drawing.Point ( 144, 0 );
		this.gbColorMask.Name = "gbColorMask";
		this.gbColorMask.Size = new System.Drawing.Size ( 280, 96 );
		this.gbColorMask.TabIndex = 18;
		this.gbColorMask.TabStop = false;
		this.gbColorMask.Text = "Color Mask";
		this.gbColorMask.Visible = false;
		// 
		// label9
		// 
		this.label9.Location = new System.Drawing.Point ( 8, 16 );
		this.label9.Name = "label9";
		this.label9.Size = new System.Drawing.Size ( 104, 24 );
		this.label9.TabIndex = 0;
		this.label9.Text = "Transparent color:";
		this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// cbAutosizeImage
		// 
		this.cbAutosizeImage.Checked = true;
		this.cbAutosizeImage.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cbAutosizeImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cbAutosizeImage.Location = new System.Drawing.Point ( 400, 104 );
		this.cbAutosizeImage.Name = "cbAutosizeImage";
		this.cbAutosizeImage.TabIndex = 19;
		this.cbAutosizeImage.Text = "Autosize image";
		this.ttMain.SetToolTip (this.cbAutosizeImage, "If checked, the image will be resized to fit the display");
		this.cbAutosizeImage.CheckedChanged += new System.EventHandler(this.cbAutosizeImage_CheckedChanged);
		// 
		// cbAutosizeTexture
		// 
		this.cbAutosizeTexture.Checked = true;
		this.cbAutosizeTexture.CheckState = System.Windows.Forms.CheckState.Checked;
		this.cbAutosizeTexture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.cbAutosizeTexture.Location = new System.Drawing.Point ( 896, 104 );
		this.cbAutosizeTexture.Name = "cbAutosizeTexture";
		this.cbAutosizeTexture.TabIndex = 19;
		this.cbAutosizeTexture.Text = "Autosize texture";
		this.ttMain.SetToolTip (this.cbAutosizeTexture, "If checked, the texture will be resized to fit the display");
		this.cbAutosizeTexture.CheckedChanged += new System.EventHandler(this.cbAutosizeTexture_CheckedChanged);
		// 
		// wfFSTransparency
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size ( 5, 13 );
		this.ClientSize = new System.Drawing.Size ( 1010, 656 );
		this.Controls.AddRange (
			new System.Windows.Forms.Control[] {
												   this.cbAutosizeImage,
												   this.groupBox5,
												   this.groupBox4,
												   this.groupBox3,
												   this.groupBox2,
												   this.lImage,
												   this.label6,
												   this.pbImage,
												   this.pbTexture,
												   this.label7,
												   this.lTexture,
												   this.bGenerate,
												   this.label13,
												   this.pbBackgroundColor,
												   this.cbAutosizeTexture,
												   this.gbColorMask,
												   this.gbColorProximity,
												   this.gbLuminance} );
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
		this.MaximizeBox = false;
		this.Menu = this.mainMenu1;
		this.Name = "wfFSTransparency";
		this.Text = "FSTransparency";
		this.gbLuminance.ResumeLayout(false);
		this.gbColorProximity.ResumeLayout(false);
		this.groupBox2.ResumeLayout(false);
		this.groupBox3.ResumeLayout(false);
		this.groupBox4.ResumeLayout(false);
		this.groupBox5.ResumeLayout(false);
		this.gbColorMask.ResumeLayout(false);
		this.ResumeLayout(false);

	}

	/// <summary>
	/// The main entry point for the application.
	/// </summary>
	[STAThread]
	private static void Main () {
		Application.Run ( new wfFSTransparency () );
	}

	private void miFileOpen_Click ( object sender, System.EventArgs e ) {
		openImage ();
	}

	private void miFileSaveAs_Click ( object sender, System.EventArgs e ) {
		saveTexture ();
	}

	private void miFileExit_Click ( object sender, System.EventArgs e ) {
		Close ();
	}

	private void miHelpAbout_Click ( object sender, System.EventArgs e ) {
		wfAbout about = new wfAbout ();
		about.ShowDialog();
	}

	/// <summary>
	/// CheckedChanged also fires for the button being unchecked, so each mode handler acts only
	/// when its own button is now checked; the three group boxes share one location, so exactly one
	/// stays visible.
	/// </summary>
	private void rbColorMask_CheckedChanged ( object sender, System.EventArgs e ) {
		if ( rbColorMask.Checked ) {
			gbLuminance.Visible = false;
			gbColorProximity.Visible = false;
			gbColorMask.Visible = true;
		}
	}

	private void rbLuminance_CheckedChanged ( object sender, System.EventArgs e ) {
		if ( rbLuminance.Checked ) {
			gbColorMask.Visible = false;
			gbColorProximity.Visible = false;
			gbLuminance.Visible = true;
		}
	}

	private void rbColorProximity_CheckedChanged ( object sender, System.EventArgs e ) {
		if ( rbColorProximity.Checked ) {
			gbColorMask.Visible = false;
			gbLuminance.Visible = false;
			gbColorProximity.Visible = true;
		}
	}

	/// <summary>
	/// Pressing this button again turns the eyedropper off; pressing it while the other eyedropper
	/// is on switches straight to mode 2.
	/// </summary>
	private void bTransparentEyedropper_Click ( object sender, System.EventArgs e ) {
		if ( eyedropperMode == 2 ) {
			// turn off eyedropper
			eyedropperMode = 0;
			pbImage.Cursor = Cursors.Hand;
			return;
		}
		// turn on eyedropper
		eyedropperMode = 2;
		pbImage.Cursor = Cursors.Cross;
	}

	/// <summary>
	/// The dialog is seeded with the swatch's color; the swatch's BackColor is the stored setting
	/// that Generate reads, and it changes only on OK.
	/// </summary>
	private void pbTransparentColor_Click ( object sender, System.EventArgs e ) {
		cdMain.Color = pbTransparentColor.BackColor;
		if ( cdMain.ShowDialog() == DialogResult.OK ) {
			pbTransparentColor.BackColor = cdMain.Color;
		}
	}

	private void bEyedropper_Click ( object sender, System.EventArgs e ) {
		if ( eyedropperMode == 1 ) {
			// turn off eyedropper
			eyedropperMode = 0;
			pbImage.Cursor = Cursors.Hand;
			return;
		}
		// turn on eyedropper
		eyedropperMode = 1;
		pbImage.Cursor = Cursors.Cross;
	}

	private void pbTargetColor_Click ( object sender, System.EventArgs e ) {
		cdMain.Color = pbTargetColor.BackColor;
		if ( cdMain.ShowDialog() == DialogResult.OK ) {
			pbTargetColor.BackColor = cdMain.Color;
		}
	}

	private void pbTextureColor_Click ( object sender, System.EventArgs e ) {
		cdMain.Color = pbTextureColor.BackColor;
		if ( cdMain.ShowDialog() == DialogResult.OK ) {
			pbTextureColor.BackColor = cdMain.Color;
		}
	}

	private void pbPalette_Click ( object sender, System.EventArgs e ) {
		// The dialog is modal, so the strip is invalidated only after it closes and then repaints
		// with any edited entries.
		paletteForm.ShowDialog ();
		pbPalette.Invalidate ();
	}

	/// <summary>
	/// Draws each of the 256 entries as a one-pixel column: the top half forces alpha to 255 to
	/// show the pure color, and the bottom half uses the entry's own alpha over the black
	/// background. For example, an entry with alpha 0 leaves its bottom half black.
	/// </summary>
	private void pbPalette_Paint ( object sender, System.Windows.Forms.PaintEventArgs e ) {
		Pen pen = new Pen ( Color.Black, 1 );
		int i;
		for ( i = 0; i < 256; i++ ) {
			pen.Color = Color.FromArgb(255,paletteForm.Palette.Entries[i]);
			e.Graphics.DrawLine ( pen, i, 0, i, pbPalette.ClientSize.Height / 2 - 1 );
			pen.Color = paletteForm.Palette.Entries[i];
			e.Graphics.DrawLine ( pen, i, pbPalette.ClientSize.Height / 2, i, pbPalette.ClientSize.Height - 1 );
		}
		pen.Dispose ();
	}

	private void pbBackgroundColor_Click ( object sender, System.EventArgs e ) {
		cdMain.Color = pbBackgroundColor.BackColor;
		if ( cdMain.ShowDialog () == DialogResult.OK ) {
			pbBackgroundColor.BackColor = cdMain.Color;
			// The background color only affects display, so the texture is repainted but not
			// regenerated.
			pbTexture.Invalidate ();
		}
	}

	private unsafe void bGenerate_Click ( object sender, System.EventArgs e ) {
		if ( bitmap == null )
			return;
		int opaqueLuminance, transparentLuminance, opaqueAlpha, transparentAlpha;
		int luminanceRed, luminanceGreen, luminanceBlue, i;
		int colorRange;

		// Convert.ToInt32 throws on empty or non-numeric text; each catch writes its default back
		// into the box so the user sees the value actually used.
		try {
			opaqueLuminance = Convert.ToInt32 ( tbOpaqueLuminance.Text );
		} catch {
			opaqueLuminance = 255;
			tbOpaqueLuminance.Text = opaqueLuminance.ToString ();
		}
		try {
			transparentLuminance = Convert.ToInt32 ( tbTransparentLuminance.Text );
		} catch {
			transparentLuminance = 0;
			tbTransparentLuminance.Text = transparentLuminance.ToString ();
		}
		// The luminance band must have a width of at least 1, or the division that stretches it
		// would be by zero.
		if ( transparentLuminance >= opaqueLuminance ) {
			// For example, Highest 100 with Lowest 150 sets Lowest to 99.
			transparentLuminance = opaqueLuminance - 1;
			tbTransparentLuminance.Text = transparentLuminance.ToString ();
		}	
		try {
			opaqueAlpha = Convert.ToInt32 ( tbOpaqueAlpha.Text );
		} catch {
			opaqueAlpha = 255;
			tbOpaqueAlpha.Text = opaqueAlpha.ToString ();
		}
		// The alpha is written as a byte, so Highest is kept in 1..255 and Lowest at 0 or more.
		if ( opaqueAlpha < 1 || opaqueAlpha > 255 ) {
			opaqueAlpha = opaqueAlpha < 1 ? 1 : 255;
			tbOpaqueAlpha.Text = opaqueAlpha.ToString ();
		}
		try {
			transparentAlpha = Convert.ToInt32 ( tbTransparentAlpha.Text );
		} catch {
			transparentAlpha = 0;
			tbTransparentAlpha.Text = transparentAlpha.ToString ();
		}
		if ( transparentAlpha < 0 ) {
			transparentAlpha = 0;
			tbTransparentAlpha.Text = transparentAlpha.ToString ();
		}
		// Lowest alpha is kept strictly below Highest; a Highest of 1 forces Lowest to 0.
		if ( transparentAlpha >= opaqueAlpha ) {
			transparentAlpha = opaqueAlpha - 1;
			tbTransparentAlpha.Text = transparentAlpha.ToString ();
		}	
		try {
			luminanceRed = Convert.ToInt32 ( tbRed.Text );
		} catch {
			luminanceRed = RED_LUMINANCE;
			tbRed.Text = luminanceRed.ToString ();
		}
		try {
			luminanceGreen = Convert.ToInt32 ( tbGreen.Text );
		} catch {
			luminanceGreen = GREEN_LUMINANCE;
			tbGreen.Text = luminanceGreen.ToString ();
		}
		try {
			luminanceBlue = Convert.ToInt32 ( tbBlue.Text );
		} catch {
			luminanceBlue = BLUE_LUMINANCE;
			tbBlue.Text = luminanceBlue.ToString ();
		}
		// i holds the total of the weights and serves as the divisor of the weighted average; it
		// is raised to 1 when the weights sum to zero or less.
		if ( (i = luminanceRed + luminanceGreen + luminanceBlue) < 1 )
			i = 1;
		try {
			colorRange = Convert.ToInt32 ( tbColorRange.Text );
		} catch {
			colorRange = 64;
			tbColorRange.Text = colorRange.ToString ();
		}
		// colorRange is the divisor in the proximity formula, so it is kept at 1 or more.
		if ( colorRange < 1 ) {
			colorRange = 1;
			tbColorRange.Text = colorRange.ToString ();
		}

		// The bitmaps of the last Generate are released; a scaledBitmap that is the loaded bitmap
		// itself is kept.
		if ( scaledBitmap != null && scaledBitmap != bitmap )
			scaledBitmap.Dispose ();
		if ( textureBitmap != null )
			textureBitmap.Dispose ();
		if ( cbScaleTexture.Checked ) {
			int scaledWidth, scaledHeight, size;
			try {
				size = Convert.ToInt32 ( tbWidth.Text );
			} catch {
				size = 512;
				tbWidth.Text = size.ToString ();
			}
			// The requested width is rounded up and written back, e.g. 300 becomes 512; any value
			// above 512 becomes 1024.
			scaledWidth = nextPowerOf2 ( size );
			tbWidth.Text = scaledWidth.ToString ();
			try {
				size = Convert.ToInt32 ( tbHeight.Text );
			} catch {
				size = 512;
				tbHeight.Text = size.ToString ();
			}
			scaledHeight = nextPowerOf2 ( size );
			tbHeight.Text = scaledHeight.ToString ();
			// Resamples the whole image to exactly this size, so the aspect ratio is not kept.
			scaledBitmap = new Bitmap ( bitmap, scaledWidth, scaledHeight );
		} else {
			scaledBitmap = bitmap;
		}
		textureBitmap = new Bitmap ( scaledBitmap.Width, scaledBitmap.Height, System.Drawing.Imaging.PixelFormat.Format8bppIndexed );
		// Locking as 32bppArgb makes GDI+ present the 24bpp image as four bytes per pixel in
		// memory order B, G, R, A; rows of this format carry no padding.
		System.Drawing.Imaging.BitmapData srcData = scaledBitmap.LockBits ( new Rectangle ( 0, 0, scaledBitmap.Width, scaledBitmap.Height ), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
		System.Drawing.Imaging.BitmapData destData = textureBitmap.LockBits ( new Rectangle ( 0, 0, textureBitmap.Width, textureBitmap.Height ), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format8bppIndexed );
		byte* srcPtr = (byte*) srcData.Scan0.ToPointer();
		byte* destPtr = (byte*) destData.Scan0.ToPointer();
		int x, r, g, b, alpha;
		int y, w = scaledBitmap.Width, h = scaledBitmap.Height;
		for ( y = 0; y < h; y++ ) {
			for ( x = 0; x < w; x++ ) {
				// Reads blue, green and red, then steps over the alpha byte to the next pixel.
				b = *srcPtr;
				srcPtr++;
				g = *srcPtr;
				srcPtr++;
				r = *srcPtr;
				srcPtr += 2;
				if ( rbColorMask.Checked ) {
					// Only an exact RGB match with the mask color becomes fully transparent; every
					// other pixel gets 255.
					if ( pbTransparentColor.BackColor.R == r && pbTransparentColor.BackColor.G == g && pbTransparentColor.BackColor.B == b )
						alpha = 0;
					else
						alpha = 255;
				} else if ( rbLuminance.Checked ) {
					// Weighted average of the channels, clamped into the band and stretched to
					// 0..255. For example, pixel (200,100,50) with the default weights gives
					// 12450/100 = 124; with a band from 50 to 150 that becomes (124-50)*255/100 =
					// 188.
					alpha = ( r * luminanceRed + g * luminanceGreen + b * luminanceBlue ) / i;
					if ( alpha > opaqueLuminance )
						alpha = opaqueLuminance;
					if ( alpha < transparentLuminance )
						alpha = transparentLuminance;
					alpha = ( alpha - transparentLuminance ) * 255 / ( opaqueLuminance - transparentLuminance );
				} else {
					// Mean absolute channel difference from the target, capped at the range and
					// inverted, so an exact match gives 255. For example, a difference of 32 with
					// range 64 gives 255 - 8160/64 = 255 - 127 = 128.
					alpha = ( Math.Abs ( r - pbTargetColor.BackColor.R ) + Math.Abs ( g - pbTargetColor.BackColor.G ) + Math.Abs ( b - pbTargetColor.BackColor.B ) ) / 3;
					if ( alpha > colorRange )
						alpha = colorRange;
					alpha = 255 - alpha * 255 / colorRange;
				}
				// Maps 0..255 into Lowest..Highest. With Lowest 64 and Highest 192, an alpha of
				// 128 becomes 128*128/255 + 64 = 128.
				alpha = alpha * ( opaqueAlpha - transparentAlpha ) / 255 + transparentAlpha;
				*destPtr = (byte) alpha;
				destPtr++;
			}
			// Rows of the 8bpp destination are padded to a multiple of four bytes, so the padding
			// after each row is skipped; a width of 30 skips 2 bytes and a width of 2 also skips
			// 2.
			if ( scaledBitmap.Width % 4 != 0 )
				destPtr += 4 - scaledBitmap.Width % 4;
		}
		// Both bitmaps are unlocked before the palette is set.
		scaledBitmap.UnlockBits ( srcData );
		textureBitmap.UnlockBits ( destData );
		if ( rbSolidColor.Checked ) {
			// A 1x1 indexed bitmap provides a 256-entry palette object to fill; the temporary
			// bitmap itself is not needed after that.
			Bitmap paletteBitmap = new Bitmap ( 1, 1, PixelFormat.Format8bppIndexed );
			System.Drawing.Imaging.ColorPalette palette = paletteBitmap.Palette;
			paletteBitmap.Dispose ();
			for ( i = 0; i < 256; i++ ) {
				// Entry i carries alpha i with the texture color, so each pixel's stored byte is
				// directly its alpha; for example, 128 gives a half-transparent texture color.
				palette.Entries[i] = Color.FromArgb ( i, pbTextureColor.BackColor );
			}
			textureBitmap.Palette = palette;
		} else if ( rbPalette.Checked ) {
			// In palette mode each index selects both the color and the alpha from the user's
			// palette.
			textureBitmap.Palette = paletteForm.Palette;
		}
		lTexture.Text = "Width: " + textureBitmap.Width + "    Height: " + textureBitmap.Height;
		pbTexture.Invalidate ();
	}

	private void cbAutosizeImage_CheckedChanged ( object sender, System.EventArgs e ) {
		pbImage.Invalidate ();
	}

	/// <summary>
	/// An image that fits is drawn 1:1 and centered. A larger image is either scaled by the ratio
	/// of its longer side, or cropped to its middle when autosize is off.
	/// </summary>
	private void pbImage_Paint ( object sender, System.Windows.Forms.PaintEventArgs e ) {
		if ( bitmap == null )
			return;
		int x, y;
		if ( bitmap.Width <= pbImage.ClientSize.Width && bitmap.Height <= pbImage.ClientSize.Height ) {
			x = ( pbImage.ClientSize.Width - bitmap.Width ) / 2;
			y = ( pbImage.ClientSize.Height - bitmap.Height ) / 2;
			e.Graphics.DrawImageUnscaled ( bitmap, x, y );
			return;
		}
		int width, height;
		int xx, yy;
		float f;
		if ( cbAutosizeImage.Checked ) {
			// image must be resized
			if ( bitmap.Width > bitmap.Height ) {
				// For example, a client area of 486x486 with a 972x486 image gives f = 0.5, a
				// drawn height of 243 and y = (486-243)/2 = 121.
				f = (float) pbImage.ClientSize.Width / bitmap.Width;
				x = 0;
				y = (int) ( ( pbImage.ClientSize.Height - f * bitmap.Height ) / 2 );
				width = pbImage.ClientSize.Width;
				height = (int) ( f * bitmap.Height );
			} else {
				f = (float) pbImage.ClientSize.Height / bitmap.Height;
				x = (int) ( ( pbImage.ClientSize.Width - f * bitmap.Width ) / 2 );
				y = 0;
				width = (int) ( f * bitmap.Width );
				height = pbImage.ClientSize.Height;
			}
			e.Graphics.DrawImage ( bitmap, x, y, width, height );
			return;
		}
		// Each axis is handled on its own: a side smaller than the box is centered, and a larger
		// side shows its middle slice. For example, a 1000-pixel width in a 486-pixel box starts
		// at source column 257.
		if ( bitmap.Width < pbImage.ClientSize.Width ) {
			x = ( pbImage.ClientSize.Width - bitmap.Width ) / 2;
			width = bitmap.Width;
			xx = 0;
		} else {
			x = 0;
			width = pbImage.ClientSize.Width;
			xx = ( bitmap.Width - pbImage.ClientSize.Width ) / 2;
		}
		if ( bitmap.Height < pbImage.ClientSize.Height ) {
			y = ( pbImage.ClientSize.Height - bitmap.Height ) / 2;
			height = bitmap.Height;
			yy = 0;
		} else {
			y = 0;
			height = pbImage.ClientSize.Height;
			yy = ( bitmap.Height - pbImage.ClientSize.Height ) / 2;
		}
		// Source and destination rectangles are the same size, so the pixels are copied without
		// scaling.
		e.Graphics.DrawImage ( bitmap, new Rectangle ( x, y, width, height ), xx, yy, width, height, GraphicsUnit.Pixel );
	}

	/// <summary>
	/// A click while the eyedropper is on only ends it, keeping the last color picked; otherwise
	/// the click opens an image.
	/// </summary>
	private void pbImage_Click ( object sender, System.EventArgs e ) {
		if ( eyedropperMode != 0 ) {
			// turn off eyedropper
			eyedropperMode = 0;
			pbImage.Cursor = Cursors.Hand;
			return;
		}
		openImage ();
	}

	private void pbImage_MouseDown ( object sender, MouseEventArgs e ) {
		
	}

	private void pbImage_MouseMove ( object sender, MouseEventArgs e ) {
		// The swatch is updated on every move, so the color that stays is the one under the
		// pointer on the last move before the click. GetPixel samples the control's screen pixels,
		// which include scaled display, border and empty area, rather than the bitmap's stored
		// data.
		if ( eyedropperMode != 0 ) {
			Graphics pbGraphics = pbImage.CreateGraphics ();
			IntPtr hDC = pbGraphics.GetHdc ();
			int color = (int) GetPixel ( hDC, e.X, e.Y );
			// The HDC from GetHdc is released before the Graphics object is disposed.
			pbGraphics.ReleaseHdc ( hDC );
			pbGraphics.Dispose ();
			if ( eyedropperMode == 1 ) {
				// GetPixel returns a COLORREF with red in the low byte, then green, then blue; for
				// example, 0x00FF8040 gives R=0x40, G=0x80 and B=0xFF.
				pbTargetColor.BackColor = Color.FromArgb ( color & 255, ( color >> 8 ) & 255, ( color >> 16 ) & 255 );
			} else {
				pbTransparentColor.BackColor = Color.FromArgb ( color & 255, ( color >> 8 ) & 255, ( color >> 16 ) & 255 );
			}
		}
	}

	private void pbImage_MouseUp ( object sender, MouseEventArgs e ) {
		
	}

	private void cbAutosizeTexture_CheckedChanged ( object sender, System.EventArgs e) {
		pbTexture.Invalidate ();
	}

	/// <summary>
	/// Uses the same layout as pbImage_Paint, but first clears to the background color so that
	/// transparent texels show against it; the clear happens even when there is no texture yet.
	/// </summary>
	private void pbTexture_Paint ( object sender, System.Windows.Forms.PaintEventArgs e ) {
		Graphics graphics = e.Graphics;
		graphics.Clear ( pbBackgroundColor.BackColor );
		if ( textureBitmap == null )
			return;
		int x, y;
		// A texture that fits is drawn 1:1 and centered; 512x512 in a box of about 486 pixels does
		// not fit and goes to the scaled or cropped paths.
		if ( textureBitmap.Width <= pbTexture.ClientSize.Width && textureBitmap.Height <= pbTexture.ClientSize.Height ) {
			x = ( pbTexture.ClientSize.Width - textureBitmap.Width ) / 2;
			y = ( pbTexture.ClientSize.Height - textureBitmap.Height ) / 2;
			e.Graphics.DrawImageUnscaled ( textureBitmap, x, y );
			return;
		}
		int width, height;
		int xx, yy;
		float f;
		if ( cbAutosizeTexture.Checked ) {
			// image must be resized
			if ( textureBitmap.Width > textureBitmap.Height ) {
				f = (float) pbTexture.ClientSize.Width / textureBitmap.Width;
				x = 0;
				y = (int) ( ( pbTexture.ClientSize.Height - f * textureBitmap.Height ) / 2 );
				width = pbTexture.ClientSize.Width;
				height = (int) ( f * textureBitmap.Height );
			} else {
				f = (float) pbTexture.ClientSize.Height / textureBitmap.Height;
				x = (int) ( ( pbTexture.ClientSize.Width - f * textureBitmap.Width ) / 2 );
				y = 0;
				width = (int) ( f * textureBitmap.Width );
				height = pbTexture.ClientSize.Height;
			}
			graphics.DrawImage ( textureBitmap, x, y, width, height );
			return;
		}
		// With autosize off, each axis is centered or cropped to its middle, as for the image.
		if ( textureBitmap.Width < pbTexture.ClientSize.Width ) {
			x = ( pbTexture.ClientSize.Width - textureBitmap.Width ) / 2;
			width = textureBitmap.Width;
			xx = 0;
		} else {
			x = 0;
			width = pbTexture.ClientSize.Width;
			xx = ( textureBitmap.Width - pbTexture.ClientSize.Width ) / 2;
		}
		if ( textureBitmap.Height < pbTexture.ClientSize.Height ) {
			y = ( pbTexture.ClientSize.Height - textureBitmap.Height ) / 2;
			height = textureBitmap.Height;
			yy = 0;
		} else {
			y = 0;
			height = pbTexture.ClientSize.Height;
			yy = ( textureBitmap.Height - pbTexture.ClientSize.Height ) / 2;
		}
		graphics.DrawImage ( textureBitmap, new Rectangle ( x, y, width, height ), xx, yy, width, height, GraphicsUnit.Pixel );
	}

	private void pbTexture_Click ( object sender, System.EventArgs e ) {
		saveTexture ();
	}

	void openImage() {
		// If loading fails, a message box appears and the current image and settings stay
		// unchanged; the old bitmap is disposed only after the new file has loaded.
		if (ofdImage.ShowDialog () == DialogResult.OK) {
			Bitmap tmp;
			try {
				tmp = new Bitmap ( ofdImage.FileName );
			} catch {
				MessageBox.Show("Error loading image from file " + ofdImage.FileName + ".","Image Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			if ( bitmap != null )
				bitmap.Dispose ();
			// Cloning to 24bpp gives an independent copy in a fixed format and drops any alpha
			// from the file.
			bitmap = tmp.Clone ( new Rectangle ( 0, 0, tmp.Width, tmp.Height ), PixelFormat.Format24bppRgb );
			// Only the file name is shown, not its folder.
			lImage.Text = "File: " + System.IO.Path.GetFileName ( ofdImage.FileName ) + "    Width: " + tmp.Width + "    Height: " + tmp.Height + "    " + tmp.PixelFormat;
			// Suggests texture dimensions by rounding each image side up to a power of two; the
			// label above reports the file's own pixel format.
			tbWidth.Text = nextPowerOf2 ( tmp.Width ).ToString ();
			tbHeight.Text = nextPowerOf2 ( tmp.Height ).ToString ();
			// The file's own bitmap is released so that the file is not held open.
			tmp.Dispose ();
			pbImage.Invalidate ();
		}
	}

	void saveTexture () {
		// Does nothing before a texture has been generated; a failed save is reported in a message
		// box and the texture is kept.
		if ( textureBitmap == null )
			return;
		if (sfdTexture.ShowDialog () == DialogResult.OK) {
			try {
				textureBitmap.Save ( sfdTexture.FileName, ImageFormat.Bmp );
			} catch {
				MessageBox.Show("Error saving texture to file " + sfdTexture.FileName + ".","Image Error",MessageBoxButtons.OK,MessageBoxIcon.Stop);
			}
		}
	}

	// return smallest power of two (from 2 up to 1024) greater or equal to number
	private int nextPowerOf2 ( int number ) {
		// Threshold chain: 0 or a negative number gives 2, 300 gives 512, and both 513 and 2000
		// give 1024.
		if ( number <= 2 )
			return 2;
		if ( number <= 4 )
			return 4;
		if ( number <= 8 )
			return 8;
		if ( number <= 16 )
			return 16;
		if ( number <= 32 )
			return 32;
		if ( number <= 64 )
			return 64;
		if ( number <= 128 )
			return 128;
		if ( number <= 256 )
			return 256;
		if ( number <= 512 )
			return 512;
		return 1024;
	}

}
}
