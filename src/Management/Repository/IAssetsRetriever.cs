/*
 * Retrieves a list of assets of type T by search label. With only UnityEngine imported, the Object
 * constraint means UnityEngine.Object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vellezo.Rlcs.Management.Repository
{
    /// <summary>
    /// 
    /// PATTERNS: STRATEGY (?)
    /// </summary>
    public interface IAssetsRetriever
    {
        List<T> RetrieveAssets<T>(string searchLabel) where T : Object;
    }
}
