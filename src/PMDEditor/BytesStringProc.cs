using System;
using System.Text;

namespace PMDEditor
{
	/// <summary>
	/// Shift-JIS text in fixed-size byte buffers, ended by a 0 byte when shorter.
	/// </summary>
	static class BytesStringProc
	{
		static readonly Encoding s_encoding = Encoding.GetEncoding( "shift_jis" );

		/// <summary>
		/// The text from startIndex up to the first 0 byte or the end of buf.
		/// </summary>
		public static string GetString( byte[] buf, int startIndex )
		{
			int end = Array.IndexOf( buf, (byte) 0, startIndex );
			if( end < 0 ) {
				end = buf.Length;
			}
			return s_encoding.GetString( buf, startIndex, end - startIndex );
		}

		/// <summary>
		/// Writes text into the whole of buf: cut to its length, or ended by 0 bytes when shorter.
		/// </summary>
		public static void SetString( byte[] buf, string text )
		{
			byte[] bytes = s_encoding.GetBytes( text ?? "" );
			int length = Math.Min( bytes.Length, buf.Length );
			Array.Copy( bytes, buf, length );
			Array.Clear( buf, length, buf.Length - length );
		}
	}
}
