using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace PRIVEMEX.Libs;

public static class GZip
{
  public static byte[] Decompress(byte[] gzip)
  {
    // Stream data compressed as gizpFile. From: https://stackoverflow.com/questions/7343465/compression-decompression-string-with-c-sharp
    // the length is often longer than the input stream by ~20
    using (GZipStream stream = new GZipStream(new MemoryStream(gzip),
                     CompressionMode.Decompress))
    {
      const int size = 4096;
      byte[] buffer = new byte[size];
      using (MemoryStream memory = new MemoryStream())
      {
        int count = 0;
        do
        {
          // Reads until Read returns 0, because a single Read may return fewer bytes than are
          // available.
          count = stream.Read(buffer, 0, size);
          if (count > 0)
          {
            memory.Write(buffer, 0, count);
          }
        }
        while (count > 0);
        return memory.ToArray();
      }
    }
  }

  // Write a custom decompression to speed it up. Calls the options like the previous GZip Decompress
  // thanks to: https://stackoverflow.com/questions/7343465/compression-decompression-string-with-c-sharp#17993002
  public static string DecompressToString(byte[] compressedData)
  {
    using (var compressedStream = new MemoryStream(compressedData))
    using (var zipStream = new GZipStream(compressedStream, CompressionMode.Decompress))
    using (var resultStream = new MemoryStream())
    {
      zipStream.CopyTo(resultStream);
      byte[] decompressedBytes = resultStream.ToArray();
      // Assumes the compressed content is UTF-8, which is what Compress writes.
      return Encoding.UTF8.GetString(decompressedBytes);
    }
  }

  public static byte[] Compress(string data)
  {
    var bytes = Encoding.UTF8.GetBytes(data);

    using (var ms = new MemoryStream())
    {
      using (var gzipStream = new GZipStream(ms, CompressionMode.Compress))
      {
        gzipStream.Write(bytes, 0, bytes.Length);
        // The stream must be closed before ToArray, so the gzip footer is flushed; without it the
        // output is truncated and cannot be decompressed.
        gzipStream.Close();
        return ms.ToArray();
      }
    }
  }
}
