// Stand-in of the Unity engine for running the game's scripts here: textures with real pixels and PNG
// files (through BigGustave), and the plain value types that the scripts use.
using System;
using BigGustave;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Texture
    {
        byte[] rgb;

        public Texture2D(int width, int height) { Resize(width, height); }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

        void Resize(int w, int h)
        {
            width = w;
            height = h;
            rgb = new byte[w * h * 3];
        }

        /// <summary>Copies a part of the screen, which is blank since nothing renders.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                Array.Clear(rgb, ((destY + y) * width + destX) * 3, (int)source.width * 3);
        }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var png = PngBuilder.Create(width, height, false);
            for (int y = 0, i = 0; y < height; y++)
                for (int x = 0; x < width; x++, i += 3)
                    png.SetPixel(rgb[i], rgb[i + 1], rgb[i + 2], x, y);
            return png.Save();
        }

        /// <summary>Takes the PNG's size and pixels.</summary>
        public bool LoadImage(byte[] data)
        {
            var png = Png.Open(data);
            Resize(png.Width, png.Height);
            for (int y = 0, i = 0; y < height; y++)
                for (int x = 0; x < width; x++, i += 3)
                {
                    var p = png.GetPixel(x, y);
                    (rgb[i], rgb[i + 1], rgb[i + 2]) = (p.R, p.G, p.B);
                }
            return true;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    /// <summary>Only translation and scale: the scripts build it with no rotation.</summary>
    public struct Matrix4x4
    {
        internal Vector3 translation, scale;
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, scale = s };
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}
