using UnityEngine;
using UnityEngine.UI;

public class SlideBannerItem : MonoBehaviour
{
    /// <summary>
    /// Public so Unity serializes it and the Inspector can assign it.
    /// </summary>
    public Image ImgSlider;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
