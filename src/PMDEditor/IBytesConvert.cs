/*
 * Contract for records that report their size, serialize to bytes and load from bytes.
 */
namespace PMDEditor
{
	interface IBytesConvert
	{
		int ByteCount{ get;}
		byte[] ToBytes();
		void FromBytes( byte[] bytes, int startIndex );
	}
}
