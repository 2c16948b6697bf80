/*
 * Raises StartPanning and StopPanning so listeners can react to map camera panning.
 */
using System;
using UnityEngine;

namespace Vellezo.Rlcs.Foraging.View
{
    /// <summary>
    /// 
    /// PATTERNS: OBSERVER
    /// </summary>
    public interface IMapCameraPan
    {
        event EventHandler StartPanning;
        event EventHandler StopPanning;
    }
}
