// Stand-in for SlimDX (a DirectX wrapper that no registry here serves and that could not load
// here): only the value types that PmmSplitter uses, with public fields as the program assigns
// them member by member.
namespace SlimDX
{
	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;
	}

	public struct Quaternion
	{
		public float X;
		public float Y;
		public float Z;
		public float W;
	}

	public struct Color4
	{
		public float Red;
		public float Green;
		public float Blue;
		public float Alpha;

		public Color4( Vector3 color )
		{
			Red = color.X;
			Green = color.Y;
			Blue = color.Z;
			Alpha = 1.0f;
		}
	}
}
