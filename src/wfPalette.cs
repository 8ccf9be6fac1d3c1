/*
 * Lets the user pick the colours for the two ends of a 256-entry palette, and keeps that palette
 * ready to read through Palette. The constructor builds it from the boxes' designer colours, black
 * and white. Each colour accepted from the dialog rebuilds it, so Palette always matches the two
 * boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace FSTransparency {
// The palette dialog for Palette mode: entry i has alpha i, and its colour blends linearly from
// the transparent end (entry 0) to the opaque end (entry 255).
public class wfPalette : System.Windows.Forms.Form {
	private ColorPalette palette;

	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.PictureBox pbTransparentColor;
	private System.Windows.Forms.PictureBox pbOpaqueColor;
	private System.Windows.Forms.Button bOK;
	private System.Windows.Forms.ColorDialog cdPalette;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public wfPalette () {
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		// Needs InitializeComponent first, because it reads the two picture boxes' colours.
		makePalette ();
	}

	public ColorPalette Palette {
		get { return palette; }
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
		this.label1 = new System.Windows.Forms.Label ();
		this.label2 = new System.Windows.Forms.Label ();
		this.pbTransparentColor = new System.Windows.Forms.PictureBox ();
		this.pbOpaqueColor = new System.Windows.Forms.PictureBox ();
		this.bOK = new System.Windows.Forms.Button ();
		this.cdPalette = new System.Windows.Forms.ColorDialog ();
		this.SuspendLayout();
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point ( 8, 8 );
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size ( 80, 24 );
		this.label1.TabIndex = 0;
		this.label1.Text = "Transparent:";
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// pbTransparentColor
		// 
		this.pbTransparentColor.BackColor = System.Drawing.Color.Black;
		this.pbTransparentColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbTransparentColor.Cursor = System.Windows.Forms.Cursors.Hand;
		this.pbTransparentColor.Location = new System.Drawing.Point ( 88, 8 );
		this.pbTransparentColor.Name = "pbTransparentColor";
		this.pbTransparentColor.Size = new System.Drawing.Size ( 32, 24 );
		this.pbTransparentColor.TabIndex = 1;
		this.pbTransparentColor.TabStop = false;
		this.pbTransparentColor.Click += new System.EventHandler(this.pbTransparentColor_Click);
		// 
		// label2
		// 
		this.label2.Location = new System.Drawing.Point ( 8, 40 );
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size ( 80, 24 );
		this.label2.TabIndex = 2;
		this.label2.Text = "Opaque:";
		this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// pbOpaqueColor
		// 
		this.pbOpaqueColor.BackColor = System.Drawing.Color.White;
		this.pbOpaqueColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.pbOpaqueColor.Cursor = System.Windows.Forms.Cursors.Hand;
		this.pbOpaqueColor.Location = new System.Drawing.Point ( 88, 40 );
		this.pbOpaqueColor.Name = "pbOpaqueColor";
		this.pbOpaqueColor.Size = new System.Drawing.Size ( 32, 24 );
		this.pbOpaqueColor.TabIndex = 3;
		this.pbOpaqueColor.TabStop = false;
		this.pbOpaqueColor.Click += new System.EventHandler(this.pbOpaqueColor_Click);
		// 
		// bOK
		// 
		this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.bOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bOK.Location = new System.Drawing.Point ( 136, 72 );
		this.bOK.Name = "bOK";
		this.bOK.Size = new System.Drawing.Size ( 72, 24 );
		this.bOK.TabIndex = 4;
		this.bOK.Text = "OK";
		// 
		// wfPalette
		// 
		this.AcceptButton = this.bOK;
		this.AutoScaleBaseSize = new System.Drawing.Size ( 5, 13 );
		this.ClientSize = new System.Drawing.Size ( 216, 104 );
		this.Controls.AddRange (
			new System.Windows.Forms.Control[] {
												   this.label1,
												   this.pbTransparentColor,
												   this.label2,
												   this.pbOpaqueColor,
												   this.bOK} );
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "wfPalette";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Palette";
		this.ResumeLayout(false);

	}

	private void pbTransparentColor_Click ( object sender, System.EventArgs e ) {
		pickColor ( pbTransparentColor );
	}

	private void pbOpaqueColor_Click ( object sender, System.EventArgs e ) {
		pickColor ( pbOpaqueColor );
	}

	void pickColor ( PictureBox pb ) {
		// The dialog opens on the box's current colour; on Cancel both the box and the palette
		// stay as they were.
		cdPalette.Color = pb.BackColor;
		if ( cdPalette.ShowDialog () == DialogResult.OK ) {
			pb.BackColor = cdPalette.Color;
			makePalette ();
		}
	}

	// Builds the palette from a throwaway indexed bitmap, as bGenerate_Click does.
	void makePalette () {
		Color c0 = pbTransparentColor.BackColor;
		Color c1 = pbOpaqueColor.BackColor;
		int i;
		Bitmap paletteBitmap = new Bitmap ( 1, 1, PixelFormat.Format8bppIndexed );
		palette = paletteBitmap.Palette;
		paletteBitmap.Dispose ();
		for ( i = 0; i < 256; i++ ) {
			// Integer division truncates: from black to red, entry 128 gets a red of 255 × 128 /
			// 255 = 128. With the ends reversed, the negative difference still keeps each channel
			// between the two end values.
			palette.Entries[i] = Color.FromArgb ( i, c0.R + ( c1.R - c0.R ) * i / 255, c0.G + ( c1.G - c0.G ) * i / 255, c0.B + ( c1.B - c0.B ) * i / 255 );
		}
	}

}
}
