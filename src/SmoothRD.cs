/*
 * On the first trigger contact, eases the main camera's orthographic size toward targetSize, waits
 * two seconds, eases back to normalSize, waits two more and destroys the collide object; isInUse
 * blocks later triggers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmoothRD : MonoBehaviour
{
    [SerializeField] private float sizeChangeSpeed;
    [SerializeField] private float targetSize;
    [SerializeField] private float normalSize;
    [SerializeField] private GameObject collide;
    private bool isInUse;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (isInUse == false)
        {
            isInUse = true;
            StartCoroutine(changeCourotine());
        }
    }

    private IEnumerator changeCourotine()
    {
        StartTargetSizeChange();
        yield return new WaitForSeconds(2f);
        StartNormalSizeChange();
        yield return new WaitForSeconds(2f);
        Destroy(collide);
    }

    private void StartTargetSizeChange()
    {
        StartCoroutine(ChangeCameraSize(targetSize));
    }

    private void StartNormalSizeChange()
    {
        StartCoroutine(ChangeCameraSize(normalSize));
    }

    private IEnumerator ChangeCameraSize(float targetSize)
    {
        float currentSize = Camera.main.orthographicSize;

        // Lerping by deltaTime times speed closes a fraction of the remaining gap each frame, so
        // the loop stops once within 0.01 instead of landing exactly.
        while (Mathf.Abs(currentSize - targetSize) > 0.01f)
        {
            currentSize = Mathf.Lerp(currentSize, targetSize, Time.deltaTime * sizeChangeSpeed);
            Camera.main.orthographicSize = currentSize;
            yield return null;
        }
    }
}
