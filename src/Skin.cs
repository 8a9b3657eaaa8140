/*
 * Picks this object's MeshRenderer material once, at Start. A non-empty MaterialName loads that
 * material from Resources under the current theme id folder. Otherwise the object's tag selects a
 * list on Theme, and one entry is chosen at random. Tags with no matching case fall back to the
 * Ground list.
 */
using UnityEngine;

public class Skin : MonoBehaviour
{
    public string MaterialName;

    // Use this for initialization
    void Start()
    {

        Material target_mat;


        // An empty name switches to the random choice by tag instead of a Resources path.
        if (MaterialName.Length > 0)
        {
            // For example, theme id 2 with name Brick loads Skin/2/Brick, and the result is null
            // if no Material loads.
            target_mat = Resources.Load("Skin/" + ConfigManager.Instance.ThemeId + "/" + MaterialName, typeof(Material)) as Material;
        }
        else
        {
            switch (gameObject.tag)
            {
                case "Ice":
                    // Random.Range with integer arguments excludes the maximum, so the index runs
                    // from 0 to Count - 1.
                    target_mat = Theme.Instance.Ice[Random.Range(0, Theme.Instance.Ice.Count)];
                    break;
                case "Dirty":
                    target_mat = Theme.Instance.Dirty[Random.Range(0, Theme.Instance.Dirty.Count)];
                    break;
                case "Ball":
                    target_mat = Theme.Instance.Ball[Random.Range(0, Theme.Instance.Ball.Count)];
                    break;
                case "Wall":
                    target_mat = Theme.Instance.Wall[Random.Range(0, Theme.Instance.Wall.Count)];
                    break;
                case "Ground":
                    target_mat = Theme.Instance.Ground[Random.Range(0, Theme.Instance.Ground.Count)];
                    break;
                case "Switch":
                    target_mat = Theme.Instance.Switch[Random.Range(0, Theme.Instance.Switch.Count)];
                    break;
                default:
                    target_mat = Theme.Instance.Ground[Random.Range(0, Theme.Instance.Ground.Count)];
                    break;
            }
        }

        // sharedMaterial swaps the renderer's material reference without making a per-object copy.
        gameObject.GetComponent<MeshRenderer>().sharedMaterial = target_mat;
    }
}
