/*
 * Key-frame and bone-state records of the .pmm layout. PmmBuf_Key reads and writes the shared
 * frame: the optional DataIndex, Frame, the two link indices, then the subclass's values through
 * ReadValues or WriteValues, then Selected. Each subclass handles its values in one order in both
 * directions, so Write gives back exactly the bytes Read took.
 */
using System.IO;

using PMDEditor;
using SlimDX;

namespace PmmSplitter
{
	/// <summary>
	/// A key frame: DataIndex (left out of an initial key), frame, the chain links, the values of
	/// its kind, then Selected.
	/// </summary>
	abstract class PmmBuf_Key : PmmBuf_Record
	{
		/// <summary>
		/// Must be set before Read or Write: when true, the four-byte DataIndex is neither read nor
		/// written, as for PmmBuf's initial camera and light keys. A wrong setting shifts every
		/// field after it by four bytes.
		/// </summary>
		public bool InitializeKey;
		public int DataIndex;
		public int Frame;
		public int BeforeIndex;
		public int AfterIndex;
		public byte Selected;

		protected abstract void ReadValues( BinaryReader r );
		protected abstract void WriteValues( BinaryWriter w );

		public override void Read( BinaryReader r )
		{
			if( !InitializeKey ) {
				DataIndex = r.ReadInt32();
			}
			Frame = r.ReadInt32();
			BeforeIndex = r.ReadInt32();
			AfterIndex = r.ReadInt32();
			// The subclass's values sit between the links and Selected, so ReadValues and
			// WriteValues must keep the same field order.
			ReadValues( r );
			Selected = r.ReadByte();
		}

		public override void Write( BinaryWriter w )
		{
			if( !InitializeKey ) {
				w.Write( DataIndex );
			}
			w.Write( Frame );
			w.Write( BeforeIndex );
			w.Write( AfterIndex );
			WriteValues( w );
			w.Write( Selected );
		}
	}

	class PmmBuf_BoneKey : PmmBuf_Key
	{
		public PmmBuf_IPL IPL_X = new PmmBuf_IPL();
		public PmmBuf_IPL IPL_Y = new PmmBuf_IPL();
		public PmmBuf_IPL IPL_Z = new PmmBuf_IPL();
		public PmmBuf_IPL IPL_R = new PmmBuf_IPL();
		public Vector3 Translation;
		public Quaternion Rotation;

		/// <summary>
		/// The values take 16 curve bytes + 12 + 16 = 44, so a listed bone key is 16 + 44 + 1 = 61
		/// bytes and an initial one is 57.
		/// </summary>
		protected override void ReadValues( BinaryReader r )
		{
			IPL_X.Read( r );
			IPL_Y.Read( r );
			IPL_Z.Read( r );
			IPL_R.Read( r );
			Translation = r.ReadVector3();
			Rotation = r.ReadQuaternion();
		}

		protected override void WriteValues( BinaryWriter w )
		{
			IPL_X.Write( w );
			IPL_Y.Write( w );
			IPL_Z.Write( w );
			IPL_R.Write( w );
			w.Write( Translation );
			w.Write( Rotation );
		}
	}

	class PmmBuf_SkinKey : PmmBuf_Key
	{
		public float SkinValue;

		/// <summary>
		/// A skin key is 16 + 4 + 1 = 21 bytes, or 17 as an initial key.
		/// </summary>
		protected override void ReadValues( BinaryReader r )
		{
			SkinValue = r.ReadSingle();
		}

		protected override void WriteValues( BinaryWriter w )
		{
			w.Write( SkinValue );
		}
	}

	/// <summary>
	/// Shown or not, and one flag for each IK of the model.
	/// </summary>
	class PmmBuf_VisibleKey : PmmBuf_Key
	{
		public byte Display;
		public byte[] IK;

		/// <summary>
		/// The IK count must be known before Read, because it fixes how many flag bytes follow
		/// Display; a model with 3 IKs gives 1 + 3 = 4 value bytes.
		/// </summary>
		public PmmBuf_VisibleKey( int ikCount )
		{
			IK = new byte[ikCount];
		}

		protected override void ReadValues( BinaryReader r )
		{
			Display = r.ReadByte();
			IK = r.ReadBlock( IK.Length );
		}

		protected override void WriteValues( BinaryWriter w )
		{
			w.Write( Display );
			w.Write( IK );
		}
	}

	class PmmBuf_CameraKey : PmmBuf_Key
	{
		public float Distance;
		public Vector3 Position;
		public Vector3 Angle;
		public PmmBuf_IPL IPL_X = new PmmBuf_IPL();
		public PmmBuf_IPL IPL_Y = new PmmBuf_IPL();
		public PmmBuf_IPL IPL_Z = new PmmBuf_IPL();
		public PmmBuf_IPL IPL_R = new PmmBuf_IPL();
		public PmmBuf_IPL IPL_Distance = new PmmBuf_IPL();
		public PmmBuf_IPL IPL_Parse = new PmmBuf_IPL();
		public byte IsOrth;
		public int ParseAngle;

		/// <summary>
		/// The values are 4 + 12 + 12 + six 4-byte curves + 1 + 4 = 57, so a listed camera key is
		/// 74 bytes and an initial one is 70.
		/// </summary>
		protected override void ReadValues( BinaryReader r )
		{
			Distance = r.ReadSingle();
			Position = r.ReadVector3();
			Angle = r.ReadVector3();
			IPL_X.Read( r );
			IPL_Y.Read( r );
			IPL_Z.Read( r );
			IPL_R.Read( r );
			IPL_Distance.Read( r );
			IPL_Parse.Read( r );
			IsOrth = r.ReadByte();
			ParseAngle = r.ReadInt32();
		}

		protected override void WriteValues( BinaryWriter w )
		{
			w.Write( Distance );
			w.Write( Position );
			w.Write( Angle );
			IPL_X.Write( w );
			IPL_Y.Write( w );
			IPL_Z.Write( w );
			IPL_R.Write( w );
			IPL_Distance.Write( w );
			IPL_Parse.Write( w );
			w.Write( IsOrth );
			w.Write( ParseAngle );
		}
	}

	class PmmBuf_LightKey : PmmBuf_Key
	{
		public Vector3 Color;
		public Vector3 Direction;

		/// <summary>
		/// The values are 24 bytes, so a listed light key is 41 bytes and an initial one is 37.
		/// </summary>
		protected override void ReadValues( BinaryReader r )
		{
			Color = r.ReadVector3();
			Direction = r.ReadVector3();
		}

		protected override void WriteValues( BinaryWriter w )
		{
			w.Write( Color );
			w.Write( Direction );
		}
	}

	/// <summary>
	/// A bone's state at the current frame.
	/// </summary>
	class PmmBuf_BoneState : PmmBuf_Record
	{
		public Vector3 Translation;
		public Quaternion Rotation;
		/// <summary>
		/// The float after the rotation, kept as read.
		/// </summary>
		public float Value;
		public byte Moved;
		public byte Selected;

		/// <summary>
		/// A fixed 34 bytes: 12 translation, 16 rotation, 4 Value, then the two flag bytes, with no
		/// frame or links since it is not a key.
		/// </summary>
		public override void Read( BinaryReader r )
		{
			Translation = r.ReadVector3();
			Rotation = r.ReadQuaternion();
			Value = r.ReadSingle();
			Moved = r.ReadByte();
			Selected = r.ReadByte();
		}

		public override void Write( BinaryWriter w )
		{
			w.Write( Translation );
			w.Write( Rotation );
			w.Write( Value );
			w.Write( Moved );
			w.Write( Selected );
		}
	}
}
