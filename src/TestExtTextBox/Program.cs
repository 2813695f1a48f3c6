namespace TestExtTextBox
{
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TextBoxUtils;
/// <summary>
/// An example Form that shows line and character positions within
/// a TextBox.
/// </summary>
public class Form1 : System.Windows.Forms.Form
{
  private ExtTextBox ExtTextBox1;

  private System.ComponentModel.Container components = null;

  public Form1()
    {
      InitializeComponent();
    }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    // Only touch managed objects when called from Dispose(). On the finalizer path they may
    // already be gone.
    if(disposing)
    {
      if(components != null)
      {
	components.Dispose();
      }
    }
    base.Dispose(disposing);
  }

  #region Windows Form Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    this.ExtTextBox1 = new TextBoxUtils.ExtTextBox();
    this.SuspendLayout();
    // 
    // ExtTextBox1
    // 
    this.ExtTextBox1.Location = new System.Drawing.Point(16, 32);
    this.ExtTextBox1.Multiline = true;
    this.ExtTextBox1.Name = "ExtTextBox1";
    this.ExtTextBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
    this.ExtTextBox1.Size = new System.Drawing.Size(256, 144);
    this.ExtTextBox1.TabIndex = 0;
    this.ExtTextBox1.Text = "";
    this.ExtTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ExtTextBox1_KeyDown);
    this.ExtTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ExtTextBox1_MouseDown);
    this.ExtTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExtTextBox1_KeyPress);
    this.ExtTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ExtTextBox1_KeyUp);
    this.ExtTextBox1.TextChanged += new System.EventHandler(this.ExtTextBox1_TextChanged);
    // 
    // Form1
    // 
    this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    this.ClientSize = new System.Drawing.Size(292, 189);
    this.Controls.Add(this.ExtTextBox1);
    this.Name = "Form1";
    this.Text = "Form1";
    this.ResumeLayout(false);
  }
  #endregion

  /// <summary>
  /// The main entry point for the application.
  /// </summary>
  [STAThread]
  static void Main()
  {
    // STAThread on Main is needed because Windows Forms controls require a single-threaded
    // apartment.
    Application.Run(new Form1());
  }

  /// <summary>
  /// Handle a MouseDown event
  /// </summary>
  private void ExtTextBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
  {
    // MouseDown fires before the control moves the caret, so a click shows the caret position from
    // before the click. The next key or text event brings the title up to date.
    this.Text = ExtTextBox1.GetCaretXYPosition.ToString() + " - " + 
      ExtTextBox1.GetCaretLCPosition.ToString();
  }
  /// <summary>
  /// Handle a TextChanged event
  /// </summary>
  private void ExtTextBox1_TextChanged(object sender, System.EventArgs e)
  {
    // Text changes from code also land here, so the title stays current without any user input.
    this.Text = ExtTextBox1.GetCaretXYPosition.ToString() + " - " + 
      ExtTextBox1.GetCaretLCPosition.ToString();
  }
  /// <summary>
  /// Handle a KeyPress event 
  /// </summary>
  private void ExtTextBox1_KeyPress(object sender, 
    System.Windows.Forms.KeyPressEventArgs e)
  {
    this.Text = ExtTextBox1.GetCaretXYPosition.ToString() + " - " + 
      ExtTextBox1.GetCaretLCPosition.ToString();
  }
  /// <summary>
  /// Handle the KeyUp event 
  /// </summary>
  private void ExtTextBox1_KeyUp(object sender, KeyEventArgs e)
  {
    // KeyUp runs after the control has handled the key, so this handler shows where arrow keys and
    // Home or End left the caret.
    this.Text = ExtTextBox1.GetCaretXYPosition.ToString() + " - " + 
      ExtTextBox1.GetCaretLCPosition.ToString();
  }
  /// <summary>
  /// Handle the KeyDown event 
  /// </summary>
  private void ExtTextBox1_KeyDown(object sender, KeyEventArgs e)
  {
    // KeyDown fires before the key moves the caret, so the title briefly shows the old position
    // until KeyUp replaces it.
    this.Text = ExtTextBox1.GetCaretXYPosition.ToString() + " - " + 
      ExtTextBox1.GetCaretLCPosition.ToString();
  }
}
}
