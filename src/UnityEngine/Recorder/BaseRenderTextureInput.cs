using UnityEngine.Rendering;

namespace UnityEngine.Recorder
{
    /// <summary>
    /// the base class for render texture sampling
    /// </summary>
    public abstract class BaseRenderTextureInput : RecorderInput 
    {
        /// <summary>
        /// selected render texture
        /// </summary>
        public RenderTexture outputRT { get; set; }
        /// <summary>
        /// output width
        /// </summary>
        public int outputWidth { get; protected set; }
        /// <summary>
        /// output height
        /// </summary>
        public int outputHeight { get; protected set; }

        /// <summary>
        /// release render texture
        /// </summary>
        public void ReleaseBuffer()
        {
            if (outputRT != null)
            {
                // Clear the active target first so nothing renders into the texture after it is
                // released.
                if (outputRT == RenderTexture.active)
                {
                    RenderTexture.active = null;
                }

                outputRT.Release();
                // Clearing the reference makes a second call do nothing.
                outputRT = null;
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The buffer is released only on the disposing path, never when disposing is false.
            if (disposing)
            {
                ReleaseBuffer();
            }
        }
    }
}
