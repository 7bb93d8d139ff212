/*
 * An internal contract for disposable elements that LaserGrid collects from its logical tree and
 * refreshes.
 */
using System;

namespace WaterJetControls
{
    internal interface ILaserElement : IDisposable
    {
        void Refresh();
    }
}
