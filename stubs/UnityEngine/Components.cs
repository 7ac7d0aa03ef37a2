// Stand-in for the Unity engine's built-in components and assets. Meshes, materials, cameras,
// colliders and textures do their work; nothing draws, sounds or emits particles, so renderers,
// particle systems and audio sources keep plain state.
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public sealed class Mesh : Object
	{
		Vector3[] meshVertices = new Vector3[0];
		Color[] meshColors = new Color[0];

		public Vector3[] vertices { get { return meshVertices; } set { meshVertices = value; } }

		/// <summary>One colour a vertex; an array of another length is refused.</summary>
		public Color[] colors
		{
			get { return meshColors; }
			set
			{
				if (value.Length != meshVertices.Length)
				{
					Debug.LogError("Mesh.colors: " + value.Length + " colours for " + meshVertices.Length + " vertices");
					return;
				}
				meshColors = value;
			}
		}

		internal Mesh Copy() { return new Mesh { name = name, meshVertices = (Vector3[])meshVertices.Clone(), meshColors = (Color[])meshColors.Clone() }; }
	}

	public sealed class MeshFilter : Component
	{
		bool instanced;
		public Mesh sharedMesh;

		/// <summary>A copy of the shared mesh, made on first access, that only this filter uses.</summary>
		public Mesh mesh
		{
			get
			{
				if (!instanced)
				{
					sharedMesh = sharedMesh.Copy();
					instanced = true;
				}
				return sharedMesh;
			}
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component
	{
		Material current = new Material();
		bool owned;

		/// <summary>The renderer's own copy of its material, made on first access.</summary>
		public Material material
		{
			get
			{
				if (!owned)
				{
					current = new Material(current);
					owned = true;
				}
				return current;
			}
			set
			{
				current = value;
				owned = false;
			}
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class TrailRenderer : Renderer
	{
		public float time = 5;
	}

	public sealed class ParticleSystem : Component
	{
		public float playbackSpeed = 1;
		public bool isPlaying { get; private set; }

		public void Play() { Play(true); }

		public void Play(bool withChildren)
		{
			foreach (ParticleSystem system in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
				system.isPlaying = true;
		}

		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	/// <summary>An orthographic camera looking down z, over the whole screen.</summary>
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			float unitsPerPixel = 2 * orthographicSize / Screen.height;
			return new Vector3(Screen.width / 2f + offset.x / unitsPerPixel, Screen.height / 2f + offset.y / unitsPerPixel, offset.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = 2 * orthographicSize / Screen.height;
			return transform.position + new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = (object)clip != null; }
		public void Pause() { isPlaying = false; }

		/// <summary>Plays the clip over whatever else plays; there is no sound device to send it to.</summary>
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class Texture2D : Object
	{
		readonly byte[] pixels;
		public readonly int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		/// <summary>Copies the source rectangle of the screen to (destX, destY); what lies outside either stays blank.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			byte[] screen = Screen.Pixels();
			for (int row = 0; row < (int)source.height; row++)
				for (int column = 0; column < (int)source.width; column++)
				{
					int sx = (int)source.x + column, sy = (int)source.y + row;
					int dx = destX + column, dy = destY + row;
					if (sx < 0 || sy < 0 || sx >= Screen.width || sy >= Screen.height || dx >= width || dy >= height)
						continue;
					System.Array.Copy(screen, (sy * Screen.width + sx) * 3, pixels, (dy * width + dx) * 3, 3);
				}
		}

		/// <summary>Nothing to upload: there is no graphics device.</summary>
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			using (var stream = new MemoryStream())
			{
				new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, stream);
				return stream.ToArray();
			}
		}
	}
}
