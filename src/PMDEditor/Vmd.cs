/*
 * Builds the bytes of a .vmd motion file from lists of frames, and reads single frames back from a
 * byte array. Vmd.ToBytes writes the signature and the model name, then an int32 count and each
 * frame's own ToBytes for every list in turn, and ends with a zero self-shadow count. Each frame
 * class writes a fixed-size record that matches its ByteCount, with strings passing through
 * Vmd.Text and BytesStringProc. Curves hands out the shared VmdIplData objects in file order, and
 * both ToBytes and FromBytes go through it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using SlimDX;

namespace PMDEditor
{
	/// <summary>
	/// A motion file (.vmd): bone, skin, camera and light frames, and no self-shadow frames.
	/// </summary>
	class Vmd
	{
		/// <summary>
		/// Left as it is for a camera/light file.
		/// </summary>
		public string ModelName = "カメラ・照明";
		public List<VmdMotion> MotionList = new List<VmdMotion>();
		public List<VmdSkin> SkinList = new List<VmdSkin>();
		public List<VmdCamera> CameraList = new List<VmdCamera>();
		public List<VmdLight> LightList = new List<VmdLight>();

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter( ms );
			// The signature has 25 characters, so it fills 25 of the 30 bytes and Text sets the
			// last 5 to 0.
			w.Write( Text( "Vocaloid Motion Data 0002", 30 ) );
			w.Write( Text( ModelName, 20 ) );
			WriteList( w, MotionList );
			WriteList( w, SkinList );
			WriteList( w, CameraList );
			WriteList( w, LightList );
			// self-shadow frames
			w.Write( 0 );
			return ms.ToArray();
		}

		/// <summary>
		/// No separators come between items, so each ToBytes must give exactly its fixed size for
		/// the frames after it to line up.
		/// </summary>
		static void WriteList<T>( BinaryWriter w, List<T> list ) where T : IBytesConvert
		{
			w.Write( list.Count );
			foreach( T item in list ) {
				w.Write( item.ToBytes() );
			}
		}

		/// <summary>
		/// The text in a buffer of the given size.
		/// </summary>
		internal static byte[] Text( string text, int size )
		{
			byte[] buf = new byte[size];
			BytesStringProc.SetString( buf, text );
			return buf;
		}
	}

	/// <summary>
	/// One Bezier curve: the points (P1.X, P1.Y) and (P2.X, P2.Y), each value 0..127.
	/// </summary>
	class VmdIplData
	{
		public Point P1;
		public Point P2;
	}

	class VmdMotionIPL
	{
		public VmdIplData MoveX = new VmdIplData();
		public VmdIplData MoveY = new VmdIplData();
		public VmdIplData MoveZ = new VmdIplData();
		public VmdIplData Rotate = new VmdIplData();

		/// <summary>
		/// The curves in the order the file holds them.
		/// </summary>
		public virtual VmdIplData[] Curves
		{
			// Each get builds a new array, but its elements are the fields' own objects, so
			// setting P1 or P2 through it changes this IPL.
			get { return new VmdIplData[] { MoveX, MoveY, MoveZ, Rotate }; }
		}
	}

	class VmdCameraIPL : VmdMotionIPL
	{
		public VmdIplData Distance = new VmdIplData();
		public VmdIplData Angle = new VmdIplData();

		public override VmdIplData[] Curves
		{
			get { return new VmdIplData[] { MoveX, MoveY, MoveZ, Rotate, Distance, Angle }; }
		}
	}

	/// <summary>
	/// A bone frame.
	/// </summary>
	class VmdMotion : IBytesConvert
	{
		public int FrameIndex;
		public string Name = "";
		public Vector3 Position;
		public Quaternion Rotate;
		public VmdMotionIPL IPL = new VmdMotionIPL();

		/// <summary>
		/// 15 name + 4 frame + 12 position + 16 rotation = 47 bytes, and four 16-byte interpolation
		/// rows bring it to 111.
		/// </summary>
		public int ByteCount { get { return 111; } }

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter( ms );
			w.Write( Vmd.Text( Name, 15 ) );
			w.Write( FrameIndex );
			w.Write( Position );
			w.Write( Rotate );

			// The first row holds every value; each of the three rows after it is the one before
			// shifted left by a byte, filled with 0.
			VmdIplData[] curves = IPL.Curves;
			// The three spare bytes stay 0, so the rows at offsets 1 to 3 can each take 16 bytes
			// and end with that zero fill.
			byte[] row = new byte[16 + 3];
			// Values are grouped by kind with one slot per curve: P1.X at 0..3, P1.Y at 4..7, P2.X
			// at 8..11 and P2.Y at 12..15, so Rotate (i = 3) lands at 3, 7, 11 and 15. Each group
			// has four slots, which fits the four curves of VmdMotionIPL.
			for( int i = 0; i < curves.Length; i++ ) {
				row[i] = (byte) curves[i].P1.X;
				row[4 + i] = (byte) curves[i].P1.Y;
				row[8 + i] = (byte) curves[i].P2.X;
				row[12 + i] = (byte) curves[i].P2.Y;
			}
			for( int k = 0; k < 4; k++ ) {
				// Row k is row[k..k+15]; for k = 3 its last three bytes are the zero fill.
				w.Write( row, k, 16 );
			}
			return ms.ToArray();
		}

		public void FromBytes( byte[] bytes, int startIndex )
		{
			BinaryReader r = BinaryIO.Reader( bytes, startIndex );
			Name = BytesStringProc.GetString( r.ReadBytes( 15 ), 0 );
			FrameIndex = r.ReadInt32();
			Position = r.ReadVector3();
			Rotate = r.ReadQuaternion();

			VmdIplData[] curves = IPL.Curves;
			// Only the first row is read, 63 bytes in all; the three shifted rows after it carry
			// the same values and are left unread.
			byte[] row = r.ReadBytes( 16 );
			for( int i = 0; i < curves.Length; i++ ) {
				curves[i].P1 = new Point( row[i], row[4 + i] );
				curves[i].P2 = new Point( row[8 + i], row[12 + i] );
			}
		}
	}

	/// <summary>
	/// A skin (morph) frame.
	/// </summary>
	class VmdSkin : IBytesConvert
	{
		public int FrameIndex;
		public string Name = "";
		public float Value;

		public int ByteCount { get { return 23; } }

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter( ms );
			w.Write( Vmd.Text( Name, 15 ) );
			w.Write( FrameIndex );
			w.Write( Value );
			return ms.ToArray();
		}

		public void FromBytes( byte[] bytes, int startIndex )
		{
			BinaryReader r = BinaryIO.Reader( bytes, startIndex );
			Name = BytesStringProc.GetString( r.ReadBytes( 15 ), 0 );
			FrameIndex = r.ReadInt32();
			Value = r.ReadSingle();
		}
	}

	/// <summary>
	/// A camera frame.
	/// </summary>
	class VmdCamera : IBytesConvert
	{
		public int FrameIndex;
		public float Distance;
		public Vector3 Position;
		public Vector3 Rotate;
		public VmdCameraIPL IPL = new VmdCameraIPL();
		public int Angle;
		public byte Pers;

		/// <summary>
		/// 4 frame + 4 distance + 12 position + 12 rotation + six 4-byte curves + 4 angle + 1 = 61.
		/// </summary>
		public int ByteCount { get { return 61; } }

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter( ms );
			w.Write( FrameIndex );
			w.Write( Distance );
			w.Write( Position );
			w.Write( Rotate );
			// Unlike in bone frames, each curve has four bytes of its own, ordered P1.X, P2.X,
			// P1.Y, P2.Y, and FromBytes reads them back in that order.
			foreach( VmdIplData curve in IPL.Curves ) {
				w.Write( (byte) curve.P1.X );
				w.Write( (byte) curve.P2.X );
				w.Write( (byte) curve.P1.Y );
				w.Write( (byte) curve.P2.Y );
			}
			w.Write( Angle );
			w.Write( Pers );
			return ms.ToArray();
		}

		public void FromBytes( byte[] bytes, int startIndex )
		{
			BinaryReader r = BinaryIO.Reader( bytes, startIndex );
			FrameIndex = r.ReadInt32();
			Distance = r.ReadSingle();
			Position = r.ReadVector3();
			Rotate = r.ReadVector3();
			foreach( VmdIplData curve in IPL.Curves ) {
				byte[] values = r.ReadBytes( 4 );
				curve.P1 = new Point( values[0], values[2] );
				curve.P2 = new Point( values[1], values[3] );
			}
			Angle = r.ReadInt32();
			Pers = r.ReadByte();
		}
	}

	/// <summary>
	/// A light frame.
	/// </summary>
	class VmdLight : IBytesConvert
	{
		public int FrameIndex;
		public Color4 Color;
		public Vector3 Direction;

		/// <summary>
		/// 4 frame + three color floats + 12 direction = 28; Alpha is not stored.
		/// </summary>
		public int ByteCount { get { return 28; } }

		public byte[] ToBytes()
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter( ms );
			w.Write( FrameIndex );
			w.Write( Color.Red );
			w.Write( Color.Green );
			w.Write( Color.Blue );
			w.Write( Direction );
			return ms.ToArray();
		}

		public void FromBytes( byte[] bytes, int startIndex )
		{
			BinaryReader r = BinaryIO.Reader( bytes, startIndex );
			FrameIndex = r.ReadInt32();
			// Color4(Vector3) sets Alpha to 1, so every color read back has full alpha.
			Color = new Color4( r.ReadVector3() );
			Direction = r.ReadVector3();
		}
	}
}
