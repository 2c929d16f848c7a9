using System;
using System.IO;
using System.Text;

namespace PELVIVEL.Tools.ShellLink
{
	/// <summary>
	/// A shell link (.lnk) file: its target path and working directory, read from and saved in the
	/// shell link binary format (a header, the link info with the local base path, and the
	/// string data).
	/// </summary>
	public class ShellShortcut
	{
		private const int HasLinkTargetIDList = 0x01, HasLinkInfo = 0x02, HasName = 0x04, HasRelativePath = 0x08, HasWorkingDir = 0x10, IsUnicode = 0x80;
		private static readonly Guid LinkClsid = new Guid("00021401-0000-0000-C000-000000000046");
		private readonly string linkPath;

		/// <summary>
		/// Opens an existing link file, or starts a new one that Save() writes there.
		/// </summary>
		public ShellShortcut(string linkPath)
		{
			this.linkPath = linkPath;
			Path = WorkingDirectory = string.Empty;
			if (File.Exists(linkPath))
				Read(File.ReadAllBytes(linkPath));
		}

		/// <summary>
		/// The link's target.
		/// </summary>
		public string Path { get; set; }

		public string WorkingDirectory { get; set; }

		private void Read(byte[] data)
		{
			BinaryReader reader = new BinaryReader(new MemoryStream(data));
			if (reader.ReadInt32() != 0x4C)
				return;
			reader.BaseStream.Position = 20;
			int flags = reader.ReadInt32();
			reader.BaseStream.Position = 0x4C;
			if ((flags & HasLinkTargetIDList) != 0)
				reader.BaseStream.Position += reader.ReadUInt16();
			if ((flags & HasLinkInfo) != 0)
			{
				int start = (int)reader.BaseStream.Position;
				int size = reader.ReadInt32(), headerSize = reader.ReadInt32(), infoFlags = reader.ReadInt32();
				reader.ReadInt32();
				int baseOffset = reader.ReadInt32();
				reader.ReadInt32();
				int suffixOffset = reader.ReadInt32();
				if ((infoFlags & 1) != 0)
				{
					if (headerSize >= 0x24)
						Path = ReadZ(data, start + reader.ReadInt32(), true) + ReadZ(data, start + reader.ReadInt32(), true);
					else
						Path = ReadZ(data, start + baseOffset, false) + ReadZ(data, start + suffixOffset, false);
				}
				reader.BaseStream.Position = start + size;
			}
			bool unicode = (flags & IsUnicode) != 0;
			foreach (int part in new[] { HasName, HasRelativePath, HasWorkingDir })
			{
				if ((flags & part) == 0)
					continue;
				int count = reader.ReadUInt16() * (unicode ? 2 : 1);
				string text = (unicode ? Encoding.Unicode : Encoding.Default).GetString(reader.ReadBytes(count));
				if (part == HasWorkingDir)
					WorkingDirectory = text;
			}
		}

		private static string ReadZ(byte[] data, int offset, bool unicode)
		{
			int end = offset;
			while (end < data.Length && (data[end] != 0 || unicode && data[end + 1] != 0))
				end += unicode ? 2 : 1;
			return (unicode ? Encoding.Unicode : Encoding.Default).GetString(data, offset, end - offset);
		}

		/// <summary>
		/// Writes the link file.
		/// </summary>
		public void Save()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			int flags = HasLinkInfo | IsUnicode | (WorkingDirectory.Length > 0 ? HasWorkingDir : 0);
			writer.Write(0x4C);
			writer.Write(LinkClsid.ToByteArray());
			writer.Write(flags);
			writer.Write(new byte[36]);		// file attributes, three times, file size, icon index
			writer.Write(1);				// show normal
			writer.Write(new byte[12]);		// hot key, reserved

			byte[] ansiPath = Encoding.Default.GetBytes(Path + "\0");
			byte[] unicodePath = Encoding.Unicode.GetBytes(Path + "\0");
			const int headerSize = 0x24, volumeIdSize = 0x11;
			int baseOffset = headerSize + volumeIdSize, suffixOffset = baseOffset + ansiPath.Length;
			int unicodeOffset = suffixOffset + 1, unicodeSuffixOffset = unicodeOffset + unicodePath.Length;
			int[] header = { unicodeSuffixOffset + 2, headerSize, 1, headerSize, baseOffset, 0, suffixOffset, unicodeOffset, unicodeSuffixOffset };
			foreach (int value in header)
				writer.Write(value);
			writer.Write(volumeIdSize);
			writer.Write(3);				// fixed drive
			writer.Write(0);				// serial number
			writer.Write(0x10);				// volume label offset: an empty label follows
			writer.Write((byte)0);
			writer.Write(ansiPath);
			writer.Write((byte)0);
			writer.Write(unicodePath);
			writer.Write((short)0);

			if (WorkingDirectory.Length > 0)
			{
				writer.Write((ushort)WorkingDirectory.Length);
				writer.Write(Encoding.Unicode.GetBytes(WorkingDirectory));
			}
			writer.Write(0);				// no extra data
			File.WriteAllBytes(linkPath, stream.ToArray());
		}
	}
}
