// Plain stand-in for Unity Recorder's RecorderInput base class: only the disposal pattern that
// src/UnityEngine/Recorder/BaseRenderTextureInput.cs overrides. Not Unity Recorder's code.
using System;

namespace UnityEngine.Recorder
{
    public abstract class RecorderInput : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
