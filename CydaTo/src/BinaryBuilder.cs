/*
 * Collects primitive values, raw strings and byte arrays into one in-memory buffer through a
 * single BinaryWriter; Clear empties it for reuse, and GetBytes returns its current contents as a
 * new array.
 */
using System.Linq;
using System.Text;

using System.IO;

namespace CydaTo
{
	public class BinaryBuilder
	{
		MemoryStream m_ms;
		BinaryWriter m_bw;

		public BinaryBuilder()
		{
			m_ms = new MemoryStream();
			m_bw = new BinaryWriter(m_ms);
		}

		public void Clear()
		{
			m_ms.SetLength(0);
		}

		public void Write(byte x)
		{
			m_bw.Write(x);
		}

		public void Write(char x)
		{
			m_bw.Write(x);
		}

		public void Write(short x)
		{
			m_bw.Write(x);
		}

		public void Write(int x)
		{
			m_bw.Write(x);
		}

		public void Write(float x)
		{
			m_bw.Write(x);
		}

		public void Write(double x)
		{
			m_bw.Write(x);
		}

		public void Write(string x)
		{
			int nCnt = x.Length;
			byte[] bytes = new byte[nCnt * 2];
			// Only the encoded bytes are written, with no length prefix, so a reader must know the
			// string's size.
			nCnt = Encoding.Default.GetBytes(x, 0, x.Length, bytes, 0);
			m_bw.Write(bytes, 0, nCnt);
		}

		public void Write(byte[] x)
		{
			m_bw.Write(x);
		}

		public byte[] GetBytes()
		{
			return m_ms.ToArray();
		}
	}
}
