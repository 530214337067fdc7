/*
 * Starts PatchDecompress on a new thread; the caller keeps the shared arrays and polls them for
 * progress and the result code.
 */
using System.Threading;


class PatchDecompressThread
{
    public static Thread Start(byte[] buffer, string outPath, int[] decompressedFileNum, int[] compressRet)
	{
        PatchDecompress pdc = new PatchDecompress
		{
            zipBuffer = buffer,
			outPath = outPath,
			decompressedFileNum = decompressedFileNum,
			compressRet = compressRet
		};

        Thread thread = new Thread(pdc.Start);
		thread.Start();
        return thread;
	}
}
