/*
 * Seeds PlayerPrefs with per-level settings when the scene starts. The inspector fields give ammo,
 * target count and time for the learning block and levels 1 to 4. Start may wipe all prefs, then
 * stores the isADVGame flag. Each block's three values are written only while its Configured_ key
 * reads 0.
 */
using System;
using Boo.Lang;
using UnityEngine;
[Serializable()]
public class setUpLevelsData : MonoBehaviour
{
    /// <summary>
    /// Each field is written under a PlayerPrefs key with the same name, so renaming a field
    /// changes no key but editing a key string breaks the link.
    /// </summary>
    public int MaxNumMunizioni_L = 100;
    public int BersagliDaColpire_L = 35;
    public int TempoDisponibile_L = 12;
    public int MaxNumMunizioni_1 = 140;
    public int BersagliDaColpire_1 = 40;
    public int TempoDisponibile_1 = 240;
    public int MaxNumMunizioni_2 = 180;
    public int BersagliDaColpire_2 = 40;
    public int TempoDisponibile_2 = 280;
    public int MaxNumMunizioni_3 = 80;
    public int BersagliDaColpire_3 = 20;
    public int TempoDisponibile_3 = 240;

public int MaxNumMunizioni_4 = 140;
public int BersagliDaColpire_4 = 35;
public int TempoDisponibile_4 = 240;

public bool deletePlayerPref = false;
public bool isADVGame = false;

public virtual void Start()
{

// This runs before the checks below, so after a wipe every Configured_ key reads 0 and all five
// blocks are rewritten from the inspector values.
if (deletePlayerPref){
PlayerPrefs.DeleteAll();
}

// The flag is stored as 1 or 0 on every Start, overwriting any earlier value.
if (isADVGame) {
PlayerPrefs.SetInt("isADVGame", 1);
}else {
PlayerPrefs.SetInt("isADVGame", 0);
}

Debug.Log("setUpLevelData*******************");
// GetInt returns 0 for a missing key, so on a first run each block is seeded; this script never
// sets the Configured_ keys, so blocks keep being overwritten each Start until such a key holds a
// nonzero value.
if (PlayerPrefs.GetInt("Configured_Learning") == 0){
PlayerPrefs.SetInt("MaxNumMunizioni_L", MaxNumMunizioni_L);
PlayerPrefs.SetInt("BersagliDaColpire_L", BersagliDaColpire_L);
PlayerPrefs.SetInt("TempoDisponibile_L", TempoDisponibile_L);
}
if (PlayerPrefs.GetInt("Configured_Lev_1") == 0){
PlayerPrefs.SetInt("MaxNumMunizioni_1", MaxNumMunizioni_1);
PlayerPrefs.SetInt("BersagliDaColpire_1", BersagliDaColpire_1);
PlayerPrefs.SetInt("TempoDisponibile_1", TempoDisponibile_1);
}
if (PlayerPrefs.GetInt("Configured_Lev_2") == 0){
PlayerPrefs.SetInt("MaxNumMunizioni_2", MaxNumMunizioni_2);
PlayerPrefs.SetInt("BersagliDaColpire_2", BersagliDaColpire_2);
PlayerPrefs.SetInt("TempoDisponibile_2", TempoDisponibile_2);
}
if (PlayerPrefs.GetInt("Configured_Lev_3") == 0){
PlayerPrefs.SetInt("MaxNumMunizioni_3", MaxNumMunizioni_3);
PlayerPrefs.SetInt("BersagliDaColpire_3", BersagliDaColpire_3);
PlayerPrefs.SetInt("TempoDisponibile_3", TempoDisponibile_3);
}
if (PlayerPrefs.GetInt("Configured_Lev_4") == 0){
PlayerPrefs.SetInt("MaxNumMunizioni_4", MaxNumMunizioni_4);
PlayerPrefs.SetInt("BersagliDaColpire_4", BersagliDaColpire_4);
PlayerPrefs.SetInt("TempoDisponibile_4", TempoDisponibile_4);
}
}

public virtual void Main()
{
}

}
