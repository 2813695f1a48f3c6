namespace TextBoxUtils {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Runtime.InteropServices; // needed for API call

	/// <summary>
	/// The CharPoint structure is simulair to the Point structure in the
	/// System.Drawing namespace. However, the CharPoints represent positions
	/// of lines and characters within a TextBox coltrol.
	/// </summary>
	public struct CharPoint
	{
	  /// <summary>
	  /// The CharPoint Line and Char position of 0,0
	  /// </summary>
	  public static readonly CharPoint Empty;
	  private int lines;     // line position in TextBox
	  private int chars;     // character position in TextBox

	  /// <summary>
	  /// The static constructor is called before any reference is made
	  /// to a static member
	  /// </summary> 
	  static CharPoint () 
	  {
	    // new CharPoint() zeroes both fields, so Empty is {Line=0, Char=0}. Real caret positions
	    // start at 1,1, so Empty never matches one.
	    Empty = new CharPoint();
	  }

	  /// <summary>
	  /// Initialize the Line and Char positions of CharPoint.
	  /// The position 1,1 represents the first character on the 
	  /// first line
	  /// </summary>
	  public CharPoint(int Line, int Char)
	  {
	    this.lines = Line;
	    this.chars = Char;
	  }
	  /// <summary>
	  /// Get the line position within the TextBox
	  /// </summary>
	  public int LinePos 
	  { 
	    get 
	    { 
	      return lines;
	    } 
	  } 
	  /// <summary>
	  /// Get the character position within the TextBox
	  /// </summary>
	  public int CharPos 
	  { 
	    get 
	    { 
	      return chars;
	    } 
	  } 
	  /// <summary>
	  /// Return a readable string of  line and char position i.e:
	  /// "{Line=1, Char=1}"
	  /// The string can be used for debugging purposes
	  /// </summary>
	  public override string ToString(){
	    // Doubled braces are escapes in string.Format and come out as single literal braces.
	    return string.Format("{{Line={0}, Char={1}}}",lines,chars);
	  }
	}

	/// <summary>
	/// A TextBox that reports the caret position in pixels and
	/// in lines and characters.
	/// </summary>
	public class ExtTextBox : System.Windows.Forms.TextBox {

		private int EM_GETSEL = 0xB0; 
		private int EM_LINEINDEX = 0xBB; 
		private int EM_LINEFROMCHAR = 0xC9; 
	  

		public ExtTextBox() {

		} 
		/// <summary>
		/// Get the location of the caret (in pixels)
		/// The location is represented by a .NET Point structure from 
		/// the System.Drawing namespace
		/// return value: current location of the caret in client coordinates
		/// </summary>
		/// <seealso cref="GetCaretLCPosition" />
		public Point GetCaretXYPosition
		{
			get { 
				Point pt = Point.Empty;
				// The caret position comes from the calling thread's caret. It means this box only
				// while the box owns the caret, and it is in client pixels.
				GetCaretPos(ref pt);
				return pt; 
			} 
		} 
		/// <summary>
		/// Get the positition of the Caret in line and character position
		/// within the TextBox
		/// The line position is represented by CharPoint.LinePos and
		/// the character position is represented by CharPoint.CharPos
		/// </summary>
		/// <seealso cref="GetCaretXYPosition" />
		/// <seealso cref="CharPoint" />
		public CharPoint GetCaretLCPosition
		{
			// Reading this.Handle creates the window handle if it does not exist yet, so this
			// property works even before the control is shown.
			get { 
				// HandleRef is a wrapper for a C-style handle
				System.Runtime.InteropServices.HandleRef hRef = 
					new System.Runtime.InteropServices.HandleRef(this,this.Handle);
				
				int lineStart;   // character index of the first character of the caret line
				int line;  // zero-based line in which position is based
				int selStart;  // start of the selection
				int column;  // zero-based column position of caret in line
				// get the line in which caret resides
				line = (int)SendMessage(hRef,EM_LINEFROMCHAR,-1,0);
				// EM_GETSEL writes the start character index to the wParam pointer in full; the
				// low word of its result holds only 16 bits of it.
				SendMessage(hRef,EM_GETSEL,out selStart,0);
				// get the character index at which the caret line starts
				lineStart = (int)SendMessage(hRef,EM_LINEINDEX,-1,0);
				// Subtracting the line's start index gives a zero-based column. For "ab\r\ncd"
				// with the caret after 'c', the start is 5, the line index is 1 and the line
				// starts at 4, so the result is CharPoint(2,2).
				column = selStart - lineStart;
        return new CharPoint(line + 1,column + 1);
			} 
		} 
		// SendMessage from user32.dll
		[DllImport("user32")]
		extern static IntPtr SendMessage(
		  System.Runtime.InteropServices.HandleRef hWnd,
		  int Msg,int wParam,int lParam);
		// EM_GETSEL form: wParam points at the int that receives the selection's start
		[DllImport("user32")]
		extern static IntPtr SendMessage(
		  System.Runtime.InteropServices.HandleRef hWnd,
		  int Msg,out int wParam,int lParam);
		// GetCaretPos from user32.dll returns client coordinates
		[DllImport("user32")]
		extern static int GetCaretPos(ref Point pt); 
	}

  
} // end namespace TextBoxUtils
