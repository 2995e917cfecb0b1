using UnityEngine;

/// <summary>
/// Holds the excavator's three attachments; each call shows its attachment and hides the other
/// two.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject buffleAttachment;
    public GameObject bucketAttachment;
    public GameObject ticksAttachment;

    public void Buffle()
    {
        ShowAttachment(buffleAttachment);
    }

    public void Bucket()
    {
        ShowAttachment(bucketAttachment);
    }

    public void Ticks()
    {
        ShowAttachment(ticksAttachment);
    }

    void ShowAttachment(GameObject attachment)
    {
        buffleAttachment.SetActive(attachment == buffleAttachment);
        bucketAttachment.SetActive(attachment == bucketAttachment);
        ticksAttachment.SetActive(attachment == ticksAttachment);
    }
}
