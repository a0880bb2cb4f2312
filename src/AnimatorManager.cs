using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds walk and run parameter names only; Start and Update do nothing, so nothing reads them
/// here.
/// </summary>
public class AnimatorManager : MonoBehaviour
{
    Animator anim;
    public string walkParamter = "Walk";
    public string runParameter = "Run";

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
