// Stand-in for Unity's engine part textures, sprites, audio and Animator (plain, nothing drawn or played): textures keep
// their bytes (PNG size read from the header), AudioSource.Play records isPlaying, Animator.Play records the state and
// schedules the host's clip events (UnityStandIn.Player.RegisterClip) as Unity animation events.
using System;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 = 5 }

    public class Texture : Object
    {
        internal int m_Width, m_Height;
        public virtual int width { get { return m_Width; } }
        public virtual int height { get { return m_Height; } }
    }

    public sealed class Texture2D : Texture
    {
        internal byte[] m_Bytes;
        public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }
    }

    public static class ImageConversion
    {
        static readonly byte[] Png = { 0x89, 0x50, 0x4E, 0x47 };

        // Keeps the bytes; a PNG gives its size. False when there are no bytes or they are neither PNG nor JPEG.
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            if (data == null || data.Length < 4) return false;
            bool png = data[0] == Png[0] && data[1] == Png[1] && data[2] == Png[2] && data[3] == Png[3];
            bool jpeg = data[0] == 0xFF && data[1] == 0xD8;
            if (!png && !jpeg) return false;
            tex.m_Bytes = (byte[])data.Clone();
            if (png && data.Length >= 24)
            {
                tex.m_Width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                tex.m_Height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            return true;
        }

        public static byte[] EncodeToPNG(this Texture2D tex) { return tex.m_Bytes == null ? new byte[0] : (byte[])tex.m_Bytes.Clone(); }
    }

    public sealed class Sprite : Object
    {
        Texture2D m_Texture;
        Rect m_Rect;

        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Sprite s = new Sprite();
            s.m_Texture = texture;
            s.m_Rect = rect;
            if ((object)texture != null) s.name = texture.name;
            return s;
        }
    }

    public sealed class AudioClip : Object
    {
        public bool isReadyToPlay { get { return true; } }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        internal override void CopyEngineState(Component from)
        {
            base.CopyEngineState(from);
            clip = ((AudioSource)from).clip;
        }
    }

    public class Animator : Behaviour
    {
        // The state last played (stand-in only: what Unity's animation window would show).
        public string StandInState { get; private set; }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            StandInState = stateName;
            Engine.ScheduleClip(this, stateName);
        }
    }
}
