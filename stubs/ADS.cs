// Stand-in for the ad service: no ads are shown here, each call is written to the console.
using UnityEngine;

public class ADS : MonoBehaviour
{
    void Cache_AD() { Debug.Log("ADS: ad cached"); }
    void SHOWADS() { Debug.Log("ADS: ad shown"); }
    void bannerRefresh() { Debug.Log("ADS: banner refreshed"); }
}
