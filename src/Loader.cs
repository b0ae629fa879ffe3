/*
 * Runs a loading screen. Each load picks a random background and character, and Update fades the
 * screen and its audio in, slides and spins them, then fades everything out once IsLoading is
 * false. Awake publishes the single Instance and caches the audio source and canvas group, so
 * StartLoading must not be called before Awake has run. StartLoading starts a coroutine that
 * waits, then loads the requested scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Loader : MonoBehaviour
{
    public static Loader Instance;

    public Transform[] backgrounds;
    public Transform[] dudes;
    public Transform loadingIcon;
    public Vector3 backR;
    public float slideSpeed = 0.1f;

    CanvasGroup canvasGroup;
    Transform background;
    Transform dude;

    public bool IsLoading = false;
    AudioSource myAudio;

	// Use this for initialization
	void Awake ()
    {
        Instance = this;
        myAudio = GetComponent<AudioSource>();
        canvasGroup = GetComponentInChildren<CanvasGroup>();
    }

    void Start()
    {
        SetUpNewLoad();
    }

    void SetUpNewLoad()
    {
        // On the first call from Start nothing has been picked yet. Later calls hide the previous
        // pair before picking new ones.
        if (background != null)
        {
            background.gameObject.SetActive(false);
            dude.gameObject.SetActive(false);
        }

        // Random.Range with int arguments excludes the upper bound, so the index is always valid.
        // Both arrays must be non-empty.
        background = backgrounds[Random.Range(0, backgrounds.Length)];
        dude = dudes[Random.Range(0, dudes.Length)];

        background.localScale = Vector3.one;
        background.rotation = Quaternion.Euler(Vector3.zero);
        // The character restarts at x = -265 and Update slides it right from there.
        dude.localPosition = new Vector3(-265, dude.localPosition.y, dude.localPosition.z);

        background.gameObject.SetActive(true);
        dude.gameObject.SetActive(true);
    }

    public void StartLoading(int level, int time)
    {
        // Calls made while a load is in progress are ignored.
        if (!IsLoading)
        {
            SetUpNewLoad();
            IsLoading = true;
            // Stopping before playing restarts the clip from its beginning.
            myAudio.Stop();
            myAudio.Play();
            StartCoroutine(LoadingThings(time, level));
        }
    }

    void Update()
    {
        if(IsLoading)
        {
            // Alpha moves 10 units per second, so a full fade takes 0.1 s. Volume moves 1 per
            // second, so it needs 1 s.
            canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, 1, Time.deltaTime * 10);
            myAudio.volume = Mathf.MoveTowards(myAudio.volume, 1, Time.deltaTime);

            dude.Translate(Vector3.right * Time.deltaTime * slideSpeed);
            // The distance from scale 1 to scale 0.8 on all three axes is about 0.35. At 0.01 per
            // second the shrink takes roughly 35 seconds.
            background.localScale = Vector3.MoveTowards(background.localScale, Vector3.one * 0.8f, Time.deltaTime * 0.01f);
            background.Rotate(backR * Time.deltaTime);

            loadingIcon.Rotate(Vector3.forward * Time.deltaTime * 200);
        }
        else
        {
            canvasGroup.alpha = Mathf.MoveTowards(canvasGroup.alpha, 0, Time.deltaTime * 10);
            myAudio.volume = Mathf.MoveTowards(myAudio.volume, 0, Time.deltaTime);
        }
    }

    /// <summary>
    /// Waits time seconds, then loads the scene with build index level.
    /// </summary>
    IEnumerator LoadingThings(int time, int level)
    {
        // time is an int, so the delay is whole seconds.
        yield return new WaitForSeconds(time);

        AsyncOperation async = SceneManager.LoadSceneAsync(level);

        // Load the scene
        while (!async.isDone)
        {
            yield return null;
        }
    }
}
