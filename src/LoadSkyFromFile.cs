/*
 * Loads sky parameters from textAsset into sky, falling back to TOD_Sky.Instance; with no
 * textAsset nothing changes.
 */
using UnityEngine;

public class LoadSkyFromFile : MonoBehaviour
{
    public TOD_Sky    sky;
    public TextAsset  textAsset;

	protected void Start()
	{
        if (!sky)
        {
            sky = TOD_Sky.Instance;
        }

        if (textAsset)
        {
            sky.LoadParameters(textAsset.text);
        }
	}
}
