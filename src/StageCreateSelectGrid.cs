/*
 * Grid-size picker. Play loads the saved column and row choices and shows the panel at its Awake
 * position; Finish tweens it out, then turns the Filter on, saves both choices and hides the
 * panel. Col and Row fall back to 3 when a radio is missing.
 */
using UnityEngine;

public class StageCreateSelectGrid : MonoBehaviour
{
    [SerializeField]
    RadioText col;
    [SerializeField]
    RadioText row;
    
    [SerializeField]
    UITweener tweener;
    
    Vector3 initLocalPosition = Vector3.zero;
    
    public int Col { get { return col == null ? 3 : col.Value; } }
    public int Row { get { return row == null ? 3 : row.Value; } }
    
    void Awake()
    {
        initLocalPosition = gameObject.transform.localPosition;
    }
    
    public void Play()
    {
        if (col != null) col.Load();
        if (row != null) row.Load();
        
        if (!gameObject.activeSelf) gameObject.SetActive(true);
        
        gameObject.transform.localPosition = initLocalPosition;
    }
    
    /// <summary>
    /// Without a tweener nothing happens: the choices are not saved and the panel stays shown.
    /// </summary>
    public void Finish()
    {
        if (tweener != null)
        {
            tweener.AddOnFinished(() =>
            {
                Filter.On();
                
                if (col != null) col.Save();
                if (row != null) row.Save();
                
                if (gameObject.activeSelf) gameObject.SetActive(false);
            });
            
            tweener.PlayForward();
        }
    }
}
