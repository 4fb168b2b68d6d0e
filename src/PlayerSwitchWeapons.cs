/*
 * Builds the equipped weapon stack on a role model's two head anchors from pooled objects, and
 * tints all of the model's sprites.
 */
using UnityEngine;
using UnityEngine.UI;


public class PlayerSwitchWeapons : MonoBehaviour
{
    public GameObject[] head;
    SpriteRenderer[] renderers;
    SpriteRenderer[] Renderers
    {
        get
        {
            // Re-collected on every access, so weapons spawned since the last access are tinted
            // too.
            renderers = transform.GetComponentsInChildren<SpriteRenderer>();
            return renderers;
        }
    }

    public void OneSwitchWeapons()
    {
        // Clearing the action first leaves this model's EquipWeapons as the only handler, so an
        // earlier model stops receiving weapon updates.
        ClassSingle<GameDataManager>.Get.EquipWeaponAction = null;
        ClassSingle<GameDataManager>.Get.EquipWeaponAction += EquipWeapons;
        ClassSingle<GameDataManager>.Get.HeroUpdateWeapon();
    }

    public void EquipWeapons(float s, float e)
    {
        // Adds levels s+1 through e: with s 0 and e 3, weapons sit at heights 0, 0.68 and 1.36 on
        // each anchor.
        for (float i = s + 1; i <= e; i++)
        {
            GameObject gameObject = UnityDoDesSingle<GOPoolManager>.Get.GetGo("weapon", Vector2.zero, 0, head[0].transform);
            float height = 0.68f;
            gameObject.transform.localPosition = new Vector3(0, height * (i - 1), 0);
            gameObject.SetActive(true);

            GameObject gameObject2 = UnityDoDesSingle<GOPoolManager>.Get.GetGo("weapon", Vector2.zero, 0, head[1].transform);
            gameObject2.transform.localPosition = new Vector3(0, height * (i - 1), 0);
            gameObject2.SetActive(true);
        }
    }

    public void SetColor(Color color)
    {
        for (int i = 0; i < Renderers.Length; i++)
        {
            Renderers[i].color = color;
        }
    }
}
