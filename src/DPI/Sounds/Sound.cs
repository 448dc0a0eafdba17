using System;
using System.IO;
using System.Media;
using System.Threading;

namespace DPI.Sounds
{
	/// <summary>
	/// Plays a sound resource (a WAV file as bytes or a stream) without holding up the caller.
	/// Where the machine has no audio device, or the data is not a WAV file, nothing is played.
	/// </summary>
	public static class Sound
	{
		private static readonly bool bAudio = Environment.OSVersion.Platform != PlatformID.Unix || Directory.Exists("/dev/snd");

		public static void PlaySound(object sound)
		{
			if (!bAudio)
				return;

			byte[] data = sound as byte[];
			Stream str = sound as Stream;
			if (data == null && str != null)
			{
				lock (str)
				{
					MemoryStream ms = new MemoryStream();
					str.Position = 0;
					str.CopyTo(ms);
					data = ms.ToArray();
				}
			}
			if (!IsWave(data))
				return;

			// Played on a pool thread so a slow or failing audio device cannot stop the UI.
			ThreadPool.QueueUserWorkItem(delegate
			{
				try
				{
					using (SoundPlayer player = new SoundPlayer(new MemoryStream(data)))
						player.PlaySync();
				}
				catch
				{
				}
			});
		}

		private static bool IsWave(byte[] data)
		{
			return data != null && data.Length > 12
				&& data[0] == 'R' && data[1] == 'I' && data[2] == 'F' && data[3] == 'F'
				&& data[8] == 'W' && data[9] == 'A' && data[10] == 'V' && data[11] == 'E';
		}
	}
}
