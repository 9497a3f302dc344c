/*
 * Holds a whole number kept between Min and Max, shows it on a label and stores it in PlayerPrefs
 * under a key ending in the GameObject's name, so each named instance keeps its own value. Load
 * runs on every OnEnable, and Minus and Plus change the value and save it at once.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StageCreateInputSquares : MonoBehaviour
{
    public const int Min = 3;
    public const int Max = 5;
    
    [SerializeField]
    UILabel label;
    
    int value;
    public string SaveKey { get { return "CreateStageInputSquares.SaveKey" + gameObject.name; } }
    /// <summary>
    /// Both accessors clamp, so stepping saturates: Plus at 5 reads 5, sets 6, and the setter
    /// stores 5 again.
    /// </summary>
    public int Value
    {
        get
        {
            if (value < Min) value = Min;
            else
            if (Max < value) value = Max;
            
            return value;
        }
        private set
        {
            if (value < Min) this.value = Min;
            else
            if (Max < value) this.value = Max;
            else this.value = value;
            
            if (label != null) label.text = Value.ToString();
        }
    }
    
    void OnEnable()
    {
        Load();
    }
    
    public void Minus()
    {
        Value--;
        Save();
    }
    
    public void Plus()
    {
        Value++;
        Save();
    }
    
    public void Save()
    {
        PlayerPrefs.SetInt(SaveKey, Value);
        PlayerPrefs.Save();
    }
    
    public void Load()
    {
        // With no stored key the value starts at Min.
        Value = PlayerPrefs.GetInt(SaveKey, Min);
    }
}
