/// <summary>
/// Runs on a worker thread: hands the in-memory archive and outPath to lzma.doDecompress7zip, then
/// publishes its return code through compressRet[0].
/// </summary>
class PatchDecompress
{
	public byte[] zipBuffer;
	public string outPath;
	public int[] decompressedFileNum;
	public int[] compressRet;

	public void Start()
	{
		int[] ret = new int[1];
		int compressRetInner = 0;
		compressRetInner = lzma.doDecompress7zip(null, outPath, decompressedFileNum, false, true, null, zipBuffer);
		compressRet[0] = compressRetInner;
	}
}
