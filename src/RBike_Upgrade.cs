/*
 * Keeps the rider's helmet, jacket and pants looking the same on the animated model and its
 * ragdoll by giving both renderers of each pair one texture.
 */
using UnityEngine;

public class RBike_Upgrade : MonoBehaviour
{
    public SkinnedMeshRenderer anim_helmet, ragdoll_helmet;
    public SkinnedMeshRenderer anim_jacket, ragdoll_jacket;
    public SkinnedMeshRenderer anim_pant, ragdoll_pant;

    public void SetHelmetTexture(Texture txtr)
    {
        // Renderer.material gives each renderer its own material instance, so only these two
        // renderers change, not others sharing the original material.
        anim_helmet.material.mainTexture = txtr;
        ragdoll_helmet.material.mainTexture = txtr;
    }

    public void SetCharJacketTexture(Texture txtr)
    {
        anim_jacket.material.mainTexture = txtr;
        ragdoll_jacket.material.mainTexture = txtr;
    }

    public void SetCharPantTexture(Texture txtr)
    {
        anim_pant.material.mainTexture = txtr;
        ragdoll_pant.material.mainTexture = txtr;
    }
}
