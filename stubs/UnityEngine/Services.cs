// Stand-in for Unity's services to the scripts (Unity 4 can't be had here): Application, PlayerPrefs kept in
// memory, WWW over HttpClient (the http_proxy setting points it at the server stand-in), and renderers,
// textures, audio and particles that keep their state and show or play nothing: there is no device here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum SystemLanguage { English, Polish }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static void LoadLevel(int index) { Host.pendingLevel = index; }
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static string loadedLevelName { get { return Host.loadedScene; } }
		/// <summary>
		/// Always reports a local network connection, unlike Unity, which reports the device's real
		/// state.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Roulette")).FullName; }
		}

		public static SystemLanguage systemLanguage
		{
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("pl") ? SystemLanguage.Polish : SystemLanguage.English; }
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.ContainsKey(key) && values[key] is int ? (int)values[key] : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.ContainsKey(key) && values[key] is string ? (string)values[key] : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	// The request starts at once: a GET, or a POST of the form's fields.
	public class WWW
	{
		Task request;
		byte[] answer = new byte[0];
		string failure;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			request = Send(url, form);
		}

		async Task Send(string url, WWWForm form)
		{
			try
			{
				using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
					answer = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
					{
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				failure = e.GetBaseException().Message;
			}
		}

		internal void Wait() { request.Wait(); }

		public string error { get { Wait(); return failure; } }
		public string text { get { Wait(); return Encoding.UTF8.GetString(answer); } }

		public Texture2D texture
		{
			get
			{
				Wait();
				var image = new Texture2D(0, 0);
				image.LoadImage(answer);
				return image;
			}
		}
	}

	public class Renderer : Component
	{
		Material ownMaterial;
		public bool enabled = true;
		public Vector3 size = Vector3.one;

		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }
		/// <summary>
		/// The box is sized from the size field times the lossy scale, unlike Unity, which takes it
		/// from the mesh.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.lossyScale)); } }
	}

	public class Material
	{
		public Texture mainTexture;
		public Shader shader;
	}

	public class Shader
	{
		public string name;

		/// <summary>
		/// Gives a shader for any name, unlike Unity, which returns null for an unknown one.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		byte[] image = new byte[0];

		public Texture2D(int width, int height) { }

		/// <summary>
		/// Keeps the bytes undecoded and returns true for any non-empty data, unlike Unity, which
		/// decodes the image and returns false on bad data.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			image = data;
			return data.Length > 0;
		}

		public byte[] EncodeToPNG() { return image; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		public AudioClip lastPlayed;

		public void Play() { isPlaying = true; lastPlayed = clip; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip shot) { lastPlayed = shot; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}
