/*
 * Holds a pickup's item type, coin reward and sound clip.
 */
using UnityEngine;

public class Items : MonoBehaviour
{
    public enumItemType ItemType;
    public int CoinsGain;
    public AudioClip Clip;

}
