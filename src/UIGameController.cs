using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;

public class UIGameController : MonoBehaviour
{
    
    public Text EngineForceView;
    
    public static UIGameController runtime;

    void Awake()
    {
        // Every new instance overwrites runtime, so the last one to wake is the one kept.
        runtime = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowInfoPanel(bool isShow)
    {
        // The engine force text is hidden while the info panel is shown.
        EngineForceView.gameObject.SetActive(!isShow);
    }
}
