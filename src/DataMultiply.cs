namespace AdamOPC
{
	/// <summary>
	/// What FormMultiplyItems asks and FormMultipling uses: copy i is named strBasicText followed by
	/// FirstNum + i padded to NumPlace digits, NumItems copies are made, a data item copy gets the
	/// start address FirstAddr + i * AddrIncrement, and bSubTree copies a container's contents too.
	/// </summary>
	public class DataMultiply
	{
		public string	strBasicText	= "";
		public int		FirstNum		= 1;
		public int		NumPlace		= 0;
		public int		NumItems		= 1;
		public int		FirstAddr		= 0;
		public int		AddrIncrement	= 1;
		public bool		bSubTree		= true;
	}
}
