/*
 * Activates this object on demand and can hide it again after a delay; Start hides it at first.
 */
using UnityEngine;
using System.Collections;

public class NoTouch : MonoBehaviour {

    // Use this for initialization
    void Start () {
        gameObject.SetActive(false);
	}

    public void Show(float time) {
        Show();
        // The coroutine runs on this object, so calling Hide() early deactivates it and stops the
        // pending timed hide.
        StartCoroutine(Hide(time));
    }

    IEnumerator Hide(float time) {
        yield return new WaitForSeconds(time);
        Hide();
    }

    public void Show() {
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }
}
