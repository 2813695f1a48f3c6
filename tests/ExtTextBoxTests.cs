/*
 * Checks that ExtTextBox reports the caret as a 1-based line and character taken from the
 * selection start, and as a pixel point, and that Form1 puts both in its title. Shown gives a
 * focused multiline box on a visible form, with pending messages pumped.
 */
using System.Windows.Forms;
using TestExtTextBox;
using TextBoxUtils;
using Xunit;

// Runs under Xvfb with stubs/user32 on LD_LIBRARY_PATH.
public class ExtTextBoxTests
{
  static ExtTextBox Shown(string text)
  {
    var form = new Form();
    var box = new ExtTextBox { Multiline = true, Size = new System.Drawing.Size(200, 100), Text = text };
    form.Controls.Add(box);
    form.Show();
    box.Focus();
    Application.DoEvents();
    return box;
  }

  [Fact]
  public void Form1TitleShowsCaretAfterTextChange()
  {
    var form = new Form1();
    form.Show();
    var box = (ExtTextBox)form.Controls[0];
    box.AppendText("ab\r\ncd");
    Assert.Equal(box.GetCaretXYPosition + " - {Line=2, Char=3}", form.Text);
  }

  [Fact]
  public void LineAndCharComeFromSelectionStart()
  {
    var box = Shown("ab\r\ncde");
    box.SelectionStart = 5;
    Assert.Equal(new CharPoint(2, 2), box.GetCaretLCPosition);
    box.Select(1, 4);
    // Only the selection start counts.
    Assert.Equal(new CharPoint(1, 2), box.GetCaretLCPosition);
    box.Text = "";
    Assert.Equal(new CharPoint(1, 1), box.GetCaretLCPosition);
    box.Text = string.Concat(System.Linq.Enumerable.Repeat("abcdefghi\r\n", 7000));
    box.SelectionStart = 76990;
    Assert.Equal(new CharPoint(7000, 2), box.GetCaretLCPosition);
  }

  [Fact]
  public void PixelPositionFollowsCaret()
  {
    var box = Shown("ab\r\ncd");
    box.SelectionStart = 0;
    Application.DoEvents();
    var start = box.GetCaretXYPosition;
    box.SelectionStart = 2;
    Application.DoEvents();
    var along = box.GetCaretXYPosition;
    // Index 2 ends the first line and index 4 starts the second, hence the X and Y checks.
    box.SelectionStart = 4;
    Application.DoEvents();
    var below = box.GetCaretXYPosition;
    Assert.True(along.X > start.X, start + " " + along);
    Assert.True(below.Y > start.Y, start + " " + below);
  }
}
