// The program's jobs, run through the main window as Main builds it: its controls are
// set and its private handlers called by reflection, as a user's clicks would, and the modal
// dialogs that a job opens are answered from a Timer, as a user would answer them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NUnit.Framework;

namespace FSTransparency.Tests {
/// <summary>
/// Each test gets a fresh main window and a fresh temporary folder from SetUp. The window's private
/// members are looked up by name, so renaming a control or handler there breaks these tests only at
/// run time.
/// </summary>
[TestFixture]
public class wfFSTransparencyTests {
	/// <summary>
	/// Only non-public instance members; Main is static, so the start-up test looks it up with its
	/// own flags.
	/// </summary>
	private const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Instance;
	/// <summary>
	/// The window under test; the start-up test points it at the window Main opens, so Field then
	/// reads that window.
	/// </summary>
	private wfFSTransparency form;
	private string folder;
	private System.Windows.Forms.Timer answerer;

	[SetUp]
	public void SetUp () {
		// A random folder name keeps each test's files apart; TearDown removes the folder with
		// everything in it.
		folder = Path.Combine ( Path.GetTempPath (), Path.GetRandomFileName () );
		Directory.CreateDirectory ( folder );
		form = new wfFSTransparency ();
		// Shown before any handler runs, and the answerer in Run skips this window by reference,
		// treating every other visible form as a dialog.
		form.Show ();
		Application.DoEvents ();
	}

	[TearDown]
	public void TearDown () {
		if ( answerer != null )
			answerer.Dispose ();
		form.Dispose ();
		Directory.Delete ( folder, true );
	}

	private T Field<T> ( string name ) {
		return (T) typeof ( wfFSTransparency ).GetField ( name, PRIVATE ).GetValue ( form );
	}

	private static void Invoke ( object target, string method, params object[] args ) {
		try {
			// With no arguments, the handler is called as an event handler, with the target itself
			// as sender and EventArgs.Empty; Paint, MouseMove and OnKeyPress calls pass their own
			// arguments.
			target.GetType ().GetMethod ( method, PRIVATE ).Invoke ( target, args.Length == 0 ? new object[] { target, EventArgs.Empty } : args );
		} catch ( TargetInvocationException e ) {
			throw e.InnerException;
		}
	}

	private void Set ( string box, string text ) {
		Field<TextBox> ( box ).Text = text;
	}

	private string Text ( string box ) {
		return Field<TextBox> ( box ).Text;
	}

	// Calls a handler of the main window and answers each window that it opens with the next
	// step, from the message loop. A window that no step is left for fails the call.
	private void Run ( string handler, params Action<Form>[] steps ) {
		Run ( () => Invoke ( form, handler ), steps );
	}

	/// <summary>
	/// call runs on the test thread, and a modal dialog it opens runs its own message loop; the
	/// Windows Forms timer ticks in that loop, so the answerer reaches the dialog while call is
	/// blocked.
	/// </summary>
	private void Run ( MethodInvoker call, params Action<Form>[] steps ) {
		Queue<Action<Form>> queue = new Queue<Action<Form>> ( steps );
		Exception error = null;
		// The last window a step was given to. A window that comes back into view after a dialog
		// on top of it closes is no longer the last one, and it is answered again with the next
		// step.
		Form answered = null;
		if ( answerer != null )
			answerer.Dispose ();
		answerer = new System.Windows.Forms.Timer ();
		answerer.Interval = 300;
		// Every 300 ms, the last visible form in OpenForms other than the main window is taken as
		// the window to answer.
		answerer.Tick += delegate {
			Form window = null;
			foreach ( Form f in Application.OpenForms )
				if ( f.Visible && f != form )
					window = f;
			// Returning while that same window is still open keeps one window from taking two
			// steps.
			if ( window == null || window == answered )
				return;
			answered = window;
			window.BeginInvoke ( (MethodInvoker) delegate {
				try {
					if ( queue.Count == 0 )
						throw new AssertionException ( "unexpected window: " + window.Text );
					queue.Dequeue () ( window );
				} catch ( Exception e ) {
					error = error ?? e;
					// Closing the window on failure ends its modal loop, so call can return and
					// the error can be rethrown instead of the test hanging.
					window.Close ();
				}
			} );
		};
		answerer.Start ();
		call ();
		answerer.Stop ();
		if ( error != null )
			throw error;
		Assert.AreEqual ( 0, queue.Count, "windows left unanswered" );
	}

	/// <summary>
	/// Depth-first: each child is checked, then searched inside before its next sibling, and the
	/// first match wins. Null when nothing matches, which makes Press and ChooseFile fail inside
	/// Run's catch.
	/// </summary>
	private static T Find<T> ( Control parent, Predicate<T> match ) where T : Control {
		foreach ( Control c in parent.Controls ) {
			T found = c as T;
			if ( found != null && match ( found ) )
				return found;
			found = Find<T> ( c, match );
			if ( found != null )
				return found;
		}
		return null;
	}

	private static Action<Form> Press ( string text ) {
		return window => Find<Button> ( window, b => b.Text == text ).PerformClick ();
	}

	// Types the name into the file dialog's file name box and presses Open or Save.
	private static Action<Form> ChooseFile ( string path ) {
		return window => {
			// The first drop-down combo box in the dialog is taken as its file name box.
			Find<ComboBox> ( window, c => c.DropDownStyle == ComboBoxStyle.DropDown ).Text = path;
			Find<Button> ( window, b => b.Text == "Open" || b.Text == "Save" ).PerformClick ();
		};
	}

	// Types the colour into the colour dialog's Red, Green and Blue boxes (its fourth to sixth
	// text boxes, after Hue, Sat and Bri) and presses OK. A key press comes before each text,
	// as when typing.
	private static Action<Form> ChooseColor ( Color color ) {
		return window => {
			int[] values = { color.R, color.G, color.B };
			int box = 0;
			foreach ( Control c in window.Controls ) {
				// box counts text boxes only and is already incremented when used, so the fourth,
				// fifth and sixth get values[0], values[1] and values[2]. A seventh would fall
				// outside the array.
				if ( !( c is TextBox ) || box++ < 3 )
					continue;
				Invoke ( c, "OnKeyPress", new KeyPressEventArgs ( '0' ) );
				c.Text = values[box - 4].ToString ();
			}
			Press ( "OK" ) ( window );
		};
	}

	private string WriteImage ( string name, int width, int height, Func<int, int, Color> pixel ) {
		string path = Path.Combine ( folder, name );
		using ( Bitmap image = new Bitmap ( width, height, PixelFormat.Format24bppRgb ) ) {
			for ( int y = 0; y < height; y++ )
				for ( int x = 0; x < width; x++ )
					image.SetPixel ( x, y, pixel ( x, y ) );
			image.Save ( path, ImageFormat.Bmp );
		}
		return path;
	}

	private void OpenImage ( int width, int height, Func<int, int, Color> pixel ) {
		Run ( "miFileOpen_Click", ChooseFile ( WriteImage ( "image.bmp", width, height, pixel ) ) );
	}

	// Opens the image unscaled and generates, and gives the texture's alpha row by row.
	private int[,] Generate ( int width, int height, Func<int, int, Color> pixel ) {
		OpenImage ( width, height, pixel );
		// Unticking Scale texture keeps the texture at the image's own size, so alpha[y, x] lines
		// up with pixel (x, y).
		Field<CheckBox> ( "cbScaleTexture" ).Checked = false;
		Invoke ( form, "bGenerate_Click" );
		return Alpha ();
	}

	/// <summary>
	/// Reads each pixel's palette index. In the Solid color and Palette palettes the tests check,
	/// entry i has alpha i, so the index is the alpha.
	/// </summary>
	private int[,] Alpha () {
		Bitmap texture = Field<Bitmap> ( "textureBitmap" );
		Assert.AreEqual ( PixelFormat.Format8bppIndexed, texture.PixelFormat );
		BitmapData data = texture.LockBits ( new Rectangle ( 0, 0, texture.Width, texture.Height ), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed );
		// Rows are read Stride apart rather than Width apart, because 8-bit rows are padded to a
		// multiple of four bytes.
		int[,] alpha = new int[texture.Height, texture.Width];
		for ( int y = 0; y < texture.Height; y++ )
			for ( int x = 0; x < texture.Width; x++ )
				alpha[y, x] = Marshal.ReadByte ( data.Scan0, y * data.Stride + x );
		texture.UnlockBits ( data );
		return alpha;
	}

	// What a box's Paint handler draws, on a transparent bitmap of the box's client size.
	private Bitmap Painted ( string box ) {
		PictureBox pb = Field<PictureBox> ( box );
		Bitmap shown = new Bitmap ( pb.ClientSize.Width, pb.ClientSize.Height );
		using ( Graphics g = Graphics.FromImage ( shown ) )
			Invoke ( form, box + "_Paint", pb, new PaintEventArgs ( g, pb.ClientRectangle ) );
		return shown;
	}

	/// <summary>
	/// With the default weights 30, 59 and 11, ORANGE has luminance 12450 / 100 = 124, the value
	/// several tests expect.
	/// </summary>
	private static readonly Color ORANGE = Color.FromArgb ( 200, 100, 50 );
	private static readonly Color SLATE = Color.FromArgb ( 20, 40, 60 );

	[Test]
	public void Start_OpensWindowWithIconButtonImagesAndLuminanceGroup () {
		wfFSTransparency first = form;
		bool[] seen = null;
		// The window Main opens is not the fixture's form, so the answerer takes it as a dialog.
		// The step makes it the form under test, records what it shows, and closes it so the Main
		// call can finish.
		Run ( () => typeof ( wfFSTransparency ).GetMethod ( "Main", BindingFlags.NonPublic | BindingFlags.Static ).Invoke ( null, null ), window => {
			form = (wfFSTransparency) window;
			seen = new bool[] { form.Icon != null, Field<Button> ( "bEyedropper" ).Image != null, Field<Button> ( "bTransparentEyedropper" ).Image != null,
				Field<GroupBox> ( "gbLuminance" ).Visible, Field<GroupBox> ( "gbColorMask" ).Visible, Field<GroupBox> ( "gbColorProximity" ).Visible };
			window.Close ();
		} );
		first.Dispose ();
		Assert.AreEqual ( new bool[] { true, true, true, true, false, false }, seen );
	}

	[Test]
	public void OpenImage_DrawsItAndFillsLabelAndPowerOfTwoSizes () {
		string path = WriteImage ( "trees.bmp", 300, 100, ( x, y ) => ORANGE );
		Run ( "miFileOpen_Click", ChooseFile ( path ) );
		Assert.AreEqual ( "File: trees.bmp    Width: 300    Height: 100    Format24bppRgb", Field<Label> ( "lImage" ).Text );
		// Both sizes round up to a power of two: 300 lies between 256 and 512, and 100 between 64
		// and 128.
		Assert.AreEqual ( "512", Text ( "tbWidth" ) );
		Assert.AreEqual ( "128", Text ( "tbHeight" ) );
		Assert.AreEqual ( ORANGE.ToArgb (), Painted ( "pbImage" ).GetPixel ( 243, 243 ).ToArgb () );
	}

	[Test]
	public void OpenImage_NotAnImage_ShowsErrorAndChangesNothing () {
		string path = Path.Combine ( folder, "notes.bmp" );
		File.WriteAllText ( path, "not an image" );
		string caption = null;
		// Two windows are expected: the file dialog, then the error box, whose caption is kept
		// before OK closes it.
		Run ( "pbImage_Click", ChooseFile ( path ), window => { caption = window.Text; Press ( "OK" ) ( window ); } );
		Assert.AreEqual ( "Image Error", caption );
		Assert.AreEqual ( "No image loaded", Field<Label> ( "lImage" ).Text );
		Assert.IsNull ( Field<Bitmap> ( "bitmap" ) );
	}

	[Test]
	public void AlphaMode_ShowsOnlyItsOwnGroup () {
		string[] modes = { "rbColorMask", "rbLuminance", "rbColorProximity" };
		string[] groups = { "gbColorMask", "gbLuminance", "gbColorProximity" };
		for ( int i = 0; i < 3; i++ ) {
			Field<RadioButton> ( modes[i] ).Checked = true;
			for ( int j = 0; j < 3; j++ )
				Assert.AreEqual ( i == j, Field<GroupBox> ( groups[j] ).Visible, modes[i] + " " + groups[j] );
		}
	}

	[Test]
	public void ColorBoxes_TakeTheChosenColor_BackgroundRepaintsOnly () {
		foreach ( string box in new string[] { "pbTargetColor", "pbTransparentColor", "pbTextureColor" } ) {
			Run ( box + "_Click", ChooseColor ( ORANGE ) );
			Assert.AreEqual ( ORANGE.ToArgb (), Field<PictureBox> ( box ).BackColor.ToArgb (), box );
		}
		// Once a texture exists, a new background colour must only repaint: the same Bitmap object
		// is still held, and the box's corner shows the new colour.
		OpenImage ( 4, 4, ( x, y ) => Color.White );
		Invoke ( form, "bGenerate_Click" );
		Bitmap texture = Field<Bitmap> ( "textureBitmap" );
		Run ( "pbBackgroundColor_Click", ChooseColor ( SLATE ) );
		Assert.AreEqual ( SLATE.ToArgb (), Field<PictureBox> ( "pbBackgroundColor" ).BackColor.ToArgb () );
		Assert.AreSame ( texture, Field<Bitmap> ( "textureBitmap" ) );
		Assert.AreEqual ( SLATE.ToArgb (), Painted ( "pbTexture" ).GetPixel ( 5, 5 ).ToArgb () );
	}

	[Test]
	public void Eyedropper_FillsItsBoxFromTheScreenUntilEnded () {
		// The 100x100 image is drawn centred in its box: its left half orange, its right half slate.
		OpenImage ( 100, 100, ( x, y ) => x < 50 ? ORANGE : SLATE );
		PictureBox image = Field<PictureBox> ( "pbImage" );
		image.Refresh ();
		// The 100×100 image sits centred, so 30 pixels either side of the box's centre falls at
		// about x = 20, in the orange half, and x = 80, in the slate half.
		Point centre = new Point ( image.ClientSize.Width / 2, image.ClientSize.Height / 2 );
		MouseEventArgs overLeft = new MouseEventArgs ( MouseButtons.None, 0, centre.X - 30, centre.Y, 0 );
		MouseEventArgs overRight = new MouseEventArgs ( MouseButtons.None, 0, centre.X + 30, centre.Y, 0 );
		Invoke ( form, "bEyedropper_Click" );
		Assert.AreEqual ( Cursors.Cross, image.Cursor );
		Invoke ( form, "pbImage_MouseMove", image, overLeft );
		Assert.AreEqual ( ORANGE.ToArgb (), Field<PictureBox> ( "pbTargetColor" ).BackColor.ToArgb () );
		// The other button switches straight to mode 2.
		Invoke ( form, "bTransparentEyedropper_Click" );
		Invoke ( form, "pbImage_MouseMove", image, overRight );
		Assert.AreEqual ( SLATE.ToArgb (), Field<PictureBox> ( "pbTransparentColor" ).BackColor.ToArgb () );
		Assert.AreEqual ( ORANGE.ToArgb (), Field<PictureBox> ( "pbTargetColor" ).BackColor.ToArgb () );
		// A click on the image ends the mode without opening a file.
		Run ( "pbImage_Click" );
		Assert.AreEqual ( Cursors.Hand, image.Cursor );
		Invoke ( form, "pbImage_MouseMove", image, overLeft );
		Assert.AreEqual ( SLATE.ToArgb (), Field<PictureBox> ( "pbTransparentColor" ).BackColor.ToArgb () );
		// The same button again ends the mode.
		Invoke ( form, "bEyedropper_Click" );
		Invoke ( form, "bEyedropper_Click" );
		Assert.AreEqual ( Cursors.Hand, image.Cursor );
	}

	[Test]
	public void Generate_MakesScaledLuminanceTexture () {
		OpenImage ( 300, 100, ( x, y ) => ORANGE );
		Invoke ( form, "bGenerate_Click" );
		// Scaling is on by default, so the 300×100 image gives a 512×128 texture, and [64, 256] is
		// its centre.
		Assert.AreEqual ( "Width: 512    Height: 128", Field<Label> ( "lTexture" ).Text );
		// (200*30 + 100*59 + 50*11) / 100
		Assert.AreEqual ( 124, Alpha ()[64, 256] );
	}

	[Test]
	public void Generate_NoImage_DoesNothing () {
		Set ( "tbRed", "x" );
		Invoke ( form, "bGenerate_Click" );
		Assert.IsNull ( Field<Bitmap> ( "textureBitmap" ) );
		// Returning before the boxes are read leaves the "x" in place, unlike the reset seen in
		// Boxes_WithNoNumber_AreSetBackToTheirDefaults.
		Assert.AreEqual ( "x", Text ( "tbRed" ) );
	}

	[Test]
	public void Luminance_WeighsClampsAndStretches () {
		// Green alone counts; the band 100..200 is stretched to 0..255.
		Set ( "tbRed", "0" );
		Set ( "tbGreen", "1" );
		Set ( "tbBlue", "0" );
		Set ( "tbOpaqueLuminance", "200" );
		Set ( "tbTransparentLuminance", "100" );
		int[,] alpha = Generate ( 3, 1, ( x, y ) => Color.FromArgb ( 255, 50 + 100 * x, 255 ) );
		// The greens are 50, 150 and 250. 50 lies below the band and clamps to 0; 150 gives (150 −
		// 100) × 255 / 100 = 127.5, truncated to 127; 250 clamps to 255.
		Assert.AreEqual ( new int[,] { { 0, 127, 255 } }, alpha );
	}

	[Test]
	public void ColorProximity_FallsOffOverTheRange () {
		Field<RadioButton> ( "rbColorProximity" ).Checked = true;
		Field<PictureBox> ( "pbTargetColor" ).BackColor = Color.FromArgb ( 100, 100, 100 );
		Color[] row = { Color.FromArgb ( 100, 100, 100 ), Color.FromArgb ( 132, 132, 132 ), Color.FromArgb ( 90, 110, 100 ), Color.FromArgb ( 250, 250, 250 ) };
		// The third pixel differs by 10, 10 and 0, a mean of 20 / 3, truncated to 6. The last
		// pixel, 150 away, is beyond the range and fully transparent.
		int[,] alpha = Generate ( 4, 1, ( x, y ) => row[x] );
		// Mean distances 0, 32, 6 and 150 against the range 64.
		Assert.AreEqual ( new int[,] { { 255, 128, 232, 0 } }, alpha );
	}

	[Test]
	public void ColorMask_OnlyTheExactColorIsTransparent_RowsKeepTheirPlace () {
		// A width of 3 pads each texture row by one byte.
		Field<RadioButton> ( "rbColorMask" ).Checked = true;
		Field<PictureBox> ( "pbTransparentColor" ).BackColor = Color.FromArgb ( 10, 20, 30 );
		int[,] alpha = Generate ( 3, 2, ( x, y ) => x == y ? Color.FromArgb ( 10, 20, 30 ) : Color.FromArgb ( 10, 20, 31 ) );
		Assert.AreEqual ( new int[,] { { 0, 255, 255 }, { 255, 0, 255 } }, alpha );
		Assert.AreEqual ( "Width: 3    Height: 2", Field<Label> ( "lTexture" ).Text );
	}

	[Test]
	public void TextureAlpha_RescalesIntoItsRange () {
		Set ( "tbOpaqueAlpha", "200" );
		Set ( "tbTransparentAlpha", "50" );
		Field<RadioButton> ( "rbColorProximity" ).Checked = true;
		Field<PictureBox> ( "pbTargetColor" ).BackColor = Color.Black;
		// Proximity alphas 255, 128 and 0 become 200, 125 and 50.
		Color[] row = { Color.Black, Color.FromArgb ( 32, 32, 32 ), Color.White };
		// 128 becomes 50 + 128 × 150 / 255 = 125 once truncated.
		Assert.AreEqual ( new int[,] { { 200, 125, 50 } }, Generate ( 3, 1, ( x, y ) => row[x] ) );
	}

	[Test]
	public void Boxes_WithNoNumber_AreSetBackToTheirDefaults () {
		string[] boxes = { "tbOpaqueLuminance", "tbTransparentLuminance", "tbOpaqueAlpha", "tbTransparentAlpha", "tbRed", "tbGreen", "tbBlue", "tbColorRange", "tbWidth", "tbHeight" };
		string[] defaults = { "255", "0", "255", "0", "30", "59", "11", "64", "512", "512" };
		OpenImage ( 2, 2, ( x, y ) => ORANGE );
		foreach ( string box in boxes )
			Set ( box, "x" );
		Invoke ( form, "bGenerate_Click" );
		for ( int i = 0; i < boxes.Length; i++ )
			Assert.AreEqual ( defaults[i], Text ( boxes[i] ), boxes[i] );
		// The resets give a 512×512 texture even for a 2×2 image, and its centre has ORANGE's
		// default-weight luminance.
		Assert.AreEqual ( 124, Alpha ()[256, 256] );
	}

	[Test]
	public void Lowest_IsKeptBelowHighest_ColorRangeAtLeastOne () {
		Set ( "tbOpaqueLuminance", "100" );
		Set ( "tbTransparentLuminance", "200" );
		Set ( "tbOpaqueAlpha", "100" );
		Set ( "tbTransparentAlpha", "100" );
		Set ( "tbColorRange", "0" );
		Generate ( 1, 1, ( x, y ) => Color.White );
		// A lower bound not below its upper bound is set to one under it: 200 against 100, and 100
		// against 100, both become 99. A range of 0 becomes 1.
		Assert.AreEqual ( "99", Text ( "tbTransparentLuminance" ) );
		Assert.AreEqual ( "99", Text ( "tbTransparentAlpha" ) );
		Assert.AreEqual ( "1", Text ( "tbColorRange" ) );
	}

	[Test]
	public void ScaleTexture_RoundsUpToPowersOfTwoFrom2To1024 () {
		OpenImage ( 3, 3, ( x, y ) => ORANGE );
		// Each row gives the width and height typed, then the width and height expected: 2000 is
		// capped at 1024, 1 is raised to 2, and 3 rounds up to 4.
		string[,] sizes = { { "300", "2000", "512", "1024" }, { "1", "3", "2", "4" } };
		for ( int i = 0; i < 2; i++ ) {
			Set ( "tbWidth", sizes[i, 0] );
			Set ( "tbHeight", sizes[i, 1] );
			Invoke ( form, "bGenerate_Click" );
			Assert.AreEqual ( sizes[i, 2], Text ( "tbWidth" ) );
			Assert.AreEqual ( sizes[i, 3], Text ( "tbHeight" ) );
			Assert.AreEqual ( "Width: " + sizes[i, 2] + "    Height: " + sizes[i, 3], Field<Label> ( "lTexture" ).Text );
		}
	}

	[Test]
	public void SolidColor_GivesEachEntryTheTextureColorAndItsIndexAsAlpha () {
		Field<PictureBox> ( "pbTextureColor" ).BackColor = ORANGE;
		Generate ( 1, 1, ( x, y ) => Color.White );
		Color[] entries = Field<Bitmap> ( "textureBitmap" ).Palette.Entries;
		for ( int i = 0; i < 256; i++ )
			Assert.AreEqual ( Color.FromArgb ( i, ORANGE ).ToArgb (), entries[i].ToArgb (), "entry " + i );
	}

	[Test]
	public void Palette_DialogSetsTheStripAndThePaletteTexture () {
		// The opaque end is made red; the transparent end stays black.
		Run ( "pbPalette_Click", window => Invoke ( window, "pbOpaqueColor_Click" ), ChooseColor ( Color.Red ), Press ( "OK" ) );
		Bitmap strip = Painted ( "pbPalette" );
		Assert.AreEqual ( Color.Red.ToArgb (), strip.GetPixel ( 255, 2 ).ToArgb () );
		Assert.AreEqual ( Color.Black.ToArgb (), strip.GetPixel ( 0, 2 ).ToArgb () );
		Assert.AreEqual ( 0, strip.GetPixel ( 0, 20 ).A );
		Assert.AreEqual ( 255, strip.GetPixel ( 255, 20 ).A );
		Field<RadioButton> ( "rbPalette" ).Checked = true;
		Generate ( 1, 1, ( x, y ) => Color.White );
		Color[] entries = Field<Bitmap> ( "textureBitmap" ).Palette.Entries;
		Assert.AreEqual ( Color.FromArgb ( 0, 0, 0, 0 ).ToArgb (), entries[0].ToArgb () );
		// Entry 128 of the black-to-red palette: red 0 + 255 × 128 / 255 = 128, with alpha 128.
		Assert.AreEqual ( Color.FromArgb ( 128, 128, 0, 0 ).ToArgb (), entries[128].ToArgb () );
		Assert.AreEqual ( Color.Red.ToArgb (), entries[255].ToArgb () );
	}

	[Test]
	public void Preview_FitsALargePictureOrShowsItsCentre () {
		// A 1024x1024 white image with a red border 100 wide gives a texture of the same size;
		// in Palette mode its border is grey and its inside white.
		OpenImage ( 1024, 1024, ( x, y ) => Math.Min ( Math.Min ( x, y ), 1023 - Math.Max ( x, y ) ) < 100 ? Color.Red : Color.White );
		Field<RadioButton> ( "rbPalette" ).Checked = true;
		Invoke ( form, "bGenerate_Click" );
		foreach ( string box in new string[] { "pbImage", "pbTexture" } ) {
			CheckBox autosize = Field<CheckBox> ( box == "pbImage" ? "cbAutosizeImage" : "cbAutosizeTexture" );
			Bitmap fitted = Painted ( box );
			autosize.Checked = false;
			Bitmap centre = Painted ( box );
			// Fitted, the whole picture is shrunk into the box, so the top border shows near row 2
			// and the white inside shows at the centre.
			Assert.AreNotEqual ( Color.White.ToArgb (), fitted.GetPixel ( fitted.Width / 2, 2 ).ToArgb (), box );
			Assert.AreEqual ( Color.White.ToArgb (), fitted.GetPixel ( fitted.Width / 2, fitted.Height / 2 ).ToArgb (), box );
			// Unfitted, the box shows the picture's centre at full size, so its top row is white
			// while the box is under 824 (1024 − 2 × 100) pixels tall.
			Assert.AreEqual ( Color.White.ToArgb (), centre.GetPixel ( centre.Width / 2, 2 ).ToArgb (), box );
		}
	}

	[Test]
	public void SaveTexture_WritesAn8BitBmpWithAlphaInItsPalette () {
		Generate ( 2, 2, ( x, y ) => ORANGE );
		string path = Path.Combine ( folder, "texture.bmp" );
		Run ( "miFileSaveAs_Click", ChooseFile ( path ) );
		byte[] file = File.ReadAllBytes ( path );
		// The 14-byte file header is followed by the info header, whose size is stored at offset
		// 14, and then by the palette, four bytes per entry in blue, green, red, reserved order.
		// Offset 28 holds the bits per pixel.
		int palette = 14 + BitConverter.ToInt32 ( file, 14 );
		Assert.AreEqual ( 8, BitConverter.ToInt16 ( file, 28 ) );
		// Entry 100 of the Solid color palette: white, with alpha 100 in its fourth byte.
		Assert.AreEqual ( new byte[] { 255, 255, 255, 100 }, file.Skip ( palette + 400 ).Take ( 4 ).ToArray () );
	}

	[Test]
	public void SaveTexture_FailedWriteShowsError_NoTextureDoesNothing () {
		// Without a texture, Save As must open no dialog; with no steps, any window fails the Run.
		Run ( "miFileSaveAs_Click" );
		Generate ( 2, 2, ( x, y ) => ORANGE );
		string caption = null;
		// The folder "missing" is never created, so writing the file fails and the error box
		// follows the save dialog.
		Run ( "pbTexture_Click", ChooseFile ( Path.Combine ( folder, "missing/texture.bmp" ) ), window => { caption = window.Text; Press ( "OK" ) ( window ); } );
		Assert.AreEqual ( "Image Error", caption );
	}

	[Test]
	public void About_ShowsTheAboutBox () {
		Form shown = null;
		Run ( "miHelpAbout_Click", window => { shown = window; Press ( "OK" ) ( window ); } );
		Assert.IsInstanceOf<wfAbout> ( shown );
	}

	[Test]
	public void Exit_ClosesTheWindow () {
		Invoke ( form, "miFileExit_Click" );
		Assert.IsTrue ( form.IsDisposed );
	}

}
}
