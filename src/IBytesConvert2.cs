namespace PmmSplitter
{
	/// <summary>
	/// FromBytes returns the index just past the bytes it read, so calls can be chained.
	/// </summary>
	interface IBytesConvert2
	{
		/// <summary>
		/// バイト配列に変換する。
		/// </summary>
		/// <returns>変換後のバイト配列</returns>
		byte[] ToBytes();

		/// <summary>
		/// オブジェクトにバイト配列を変換して格納する。
		/// </summary>
		/// <param name="buf">変換するバイト配列</param>
		/// <returns>次に読み込むバイト配列のインデックス</returns>
		int FromBytes( byte[] buf, int startIndex );
	}
}
