/*
 * Holds inspector references to the TabStage, TabGatya, TabShop and TabExtra objects.
 */
using UnityEngine;

public class SelecterTab : MonoBehaviour {

    public GameObject TabStage;
    public GameObject TabGatya;
    public GameObject TabShop;
    public GameObject TabExtra;
}
