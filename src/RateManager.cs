/*
 * Drives a row of Rate stars for one stage. Set wires each star's click to OnClickEvent, remembers
 * the stage id and draws the starting rating. A click then redraws the row and sends the new
 * rating for that stage to Service.UpdateStageRate.
 */
using UnityEngine;

public class RateManager : MonoBehaviour
{
    #region Serializeフィールド

    [SerializeField()]
    private Rate[] rate = new Rate[5];

    #endregion

    #region フィールド

    private int stageId;
    private int _rate = 0;

    #endregion

    #region プロパティ

    /// <summary>
    /// Setting the rating first turns every star off and then turns on the first value stars, so 3
    /// out of 5 lights stars 0, 1 and 2. When the array is null or empty, nothing happens and the
    /// stored value stays unchanged.
    /// </summary>
    public int Rate
    {
        set{
            if(rate == null || rate.Length <= 0)
            {
                return;
            }

            _rate = value;

            for(int i = 0, max = rate.Length; i < max; i++)
            {
                if(rate[i] == null)
                {
                    continue;
                }

                rate[i].Off();
            }

            for(int i = 0, max = _rate; i < max; i++)
            {
                if(rate[i] == null)
                {
                    continue;
                }

                rate[i].On();
            }
        }
        get{
            return _rate;
        }
    }

    #endregion
    
    #region メソッド

    public void Set(int stageId, int rate)
    {
        if(this.rate == null || this.rate.Length <= 0)
        {
            return;
        }

        for(int i = 0, max = this.rate.Length; i < max; i++)
        {
            if(this.rate[i] == null)
            {
                continue;
            }

            // The method group is bound to this instance, so every star reports back to this
            // manager and its stageId.
            this.rate[i].OnClickEvent = OnClickEvent;
        }

        this.stageId = stageId;

        this.Rate = rate;
    }

    #endregion

    #region イベント

    private void OnClickEvent(int index)
    {
        // The star index is used directly as the rating, so the star at array position 2 needs
        // index 3 to stay lit after the redraw.
        Rate = index;
        Service.UpdateStageRate(stageId, index, null);
    }

    #endregion
}
