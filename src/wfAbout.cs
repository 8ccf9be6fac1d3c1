using System;
using System.Windows.Forms;

namespace FSTransparency {
// The About box shown by Help > About...
public class wfAbout : System.Windows.Forms.Form {
	private System.Windows.Forms.Label lName;
	private System.Windows.Forms.Label lDescription;
	private System.Windows.Forms.Button bOK;
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

	public wfAbout () {
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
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
		this.lName = new System.Windows.Forms.Label ();
		this.lDescription = new System.Windows.Forms.Label ();
		this.bOK = new System.Windows.Forms.Button ();
		this.SuspendLayout();
		// 
		// lName
		// 
		this.lName.Font = new System.Drawing.Font ( "Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold );
		this.lName.Location = new System.Drawing.Point ( 8, 8 );
		this.lName.Name = "lName";
		this.lName.Size = new System.Drawing.Size ( 304, 24 );
		this.lName.TabIndex = 0;
		this.lName.Text = "FSTransparency";
		this.lName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// lDescription
		// 
		this.lDescription.Location = new System.Drawing.Point ( 8, 40 );
		this.lDescription.Name = "lDescription";
		this.lDescription.Size = new System.Drawing.Size ( 304, 24 );
		this.lDescription.TabIndex = 1;
		this.lDescription.Text = "Turns an image into an alpha texture for a game.";
		this.lDescription.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// bOK
		// 
		this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.bOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.bOK.Location = new System.Drawing.Point ( 124, 72 );
		this.bOK.Name = "bOK";
		this.bOK.Size = new System.Drawing.Size ( 72, 24 );
		this.bOK.TabIndex = 2;
		this.bOK.Text = "OK";
		// 
		// wfAbout
		// 
		this.AcceptButton = this.bOK;
		this.AutoScaleBaseSize = new System.Drawing.Size ( 5, 13 );
		this.ClientSize = new System.Drawing.Size ( 320, 104 );
		this.Controls.AddRange (
			new System.Windows.Forms.Control[] {
												   this.lName,
												   this.lDescription,
												   this.bOK} );
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "wfAbout";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "About FSTransparency";
		this.ResumeLayout(false);

	}

}
}
