// Stand-in for Easyflow's image effect base class: plain; it gives the effect its material.
using UnityEngine;

namespace Easyflow
{
    public class ImageEffectBase : MonoBehaviour
    {
        Material effectMaterial;
        public Material material => effectMaterial ?? (effectMaterial = new Material());
    }
}
