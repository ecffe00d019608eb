/*
 * Shows a stage-up animation that turns a score into a stage badge, a title image and a count of
 * one to five stars. On show it reads the last and highest scores from SEHPlayerData and draws the
 * badge for the last score at once. The Show coroutine then waits, redraws the badge for the
 * highest score, lights that many stars one by one and hides the panel. SetAll and SetAll_E hold
 * the same score bands and differ only in sprite paths, and LanguageSelect() returning 1 picks
 * SetAll_E. Both write the shared Starscount field, which Show reads after its own redraw, so the
 * lit stars follow the highest score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class SEHStageUpPanel : UIBoxBase
{
    /// <summary>
    /// Badge image whose sprite depends on which of the five score bands the score falls in.
    /// </summary>
    UIImage Stage2;
    UIImage Name;
    /// <summary>
    /// Child effect object "UI_10018", switched on at the start of Show.
    /// </summary>
    GameObject Shan;
    /// <summary>
    /// Score drawn first on each show, taken from pLastScroe.
    /// </summary>
    int LastScore=0;
    /// <summary>
    /// Score drawn after the 1.5 s wait in Show, taken from pHighestScore.
    /// </summary>
    int NewScore = 0;
    /// <summary>
    /// Stars to light, 1 to 5, written by the latest SetAll or SetAll_E call; it stays 0 until one
    /// of them has run.
    /// </summary>
    int Starscount;
    /// <summary>
    /// Five star objects in child order 0 to 4; Show indexes below Starscount, so the list must
    /// keep all five entries.
    /// </summary>
    List<GameObject> Star;
    protected override void OnCreate()
    {

        base.OnCreate();
        Stage2 = GetElement<UIImage>("Stage2");
        Name = GetElement<UIImage>("Name");
        Shan = transform.Find("UI_10018").gameObject;
        Star = new List<GameObject>() ;
        // Child names run from "Star/UI_10017 0" to "Star/UI_10017 4", with a space before the
        // index; if a child is missing, Find returns null and reading .gameObject throws here.
        for (int i = 0; i < 5; i++)
           Star.Add(transform.Find("Star/UI_10017 "+i).gameObject);
        // OnShow reads both scores again before any drawing, so these values are replaced by the
        // data current at each show.
        NewScore= SEHPlayerData.Instance.pHighestScore;
        LastScore= SEHPlayerData.Instance.pLastScroe;
    }

    protected override void OnShow()
    {
        // Scores are re-read on every show so that a panel created earlier still reflects the
        // latest run.
        NewScore = SEHPlayerData.Instance.pHighestScore;
        LastScore =SEHPlayerData.Instance.pLastScroe;
        base.OnShow();
        // The last score is drawn immediately and the coroutine later swaps in the highest score,
        // so the badge visibly changes when the two fall in different bands.
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
            SetAll_E(LastScore);
        }
        else
         SetAll(LastScore);
        // Started after the first draw so the before image is already in place when the effect
        // turns on.
        StartCoroutine(Show());
     }

    /// <summary>
    /// Maps Score to a band badge on Stage2, a title on Name and Starscount, loading _us sprites
    /// from "Image/SEHStagePanel/". The bands are up to 2500, 2501 to 10000, 10001 to 45000, 45001
    /// to 95000 and above 95000, and each splits into five star steps. Every int lands in exactly
    /// one step, negatives in the first band with one star, and each step returns right after
    /// setting Starscount. Example: 6000 is in the second band and in 5501 to 7000, giving
    /// "dwjm_3_2_us", "dwjm_8_2_us" and three stars.
    /// </summary>
    private void SetAll_E(int Score)
    {
        string path = "Image/SEHStagePanel/";
        if (Score <= 2500)
        {
            Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path+"dwjm_3_us"));
            // First band steps: below 500 gives one star, 500 to 1000 two, 1001 to 1500 three,
            // 1501 to 2000 four and 2001 to 2500 five; because this test is strict, 500 itself
            // gets two stars.
            if (Score < 500)
            {
                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path+"dwjm_7_us"));
                Starscount = 1;
                return;
            }
            if (Score >= 500 && Score <=1000 )
            {
                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_7_1_us"));
                Starscount = 2;
                return;
            }
            if (Score > 1000 && Score <=1500)
            {
                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_7_2_us"));
                Starscount = 3;
                return;
            }
            if (Score > 1500 && Score <=2000)
            {
                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_7_3_us"));
                Starscount = 4;
                return;
            }
            if (Score > 2000 && Score <= 2500)
            {
                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_7_4_us"));
                Starscount = 5;
                return;
            }
        }
        else
        {
            // Second band: 2501 to 4000 gives one star, then steps of 1500 up to 10000; for
            // example, 8500 gives four stars and 8501 gives five.
            if (Score > 2500 && Score<=10000)
            {
                Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_3_2_us"));
                if (Score <= 4000)
                {
                    Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_8_us"));
                    Starscount = 1;
                    return;
                }
                if (Score > 4000 && Score <=5500 )
                {
                    Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_8_1_us"));
                    Starscount = 2;
                    return;
                }
                if (Score > 5500 && Score<=7000)
                {
                    Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_8_2_us"));
                    Starscount = 3;
                    return;
                }
                if (Score > 7000 && Score<=8500)
                {
                    Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_8_3_us"));
                    Starscount = 4;
                    return;
                }
                if (Score > 8500 && Score <= 10000)
                {
                    Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_8_4_us"));
                    Starscount = 5;
                    return;
                }
            }
            else
            {
                // Third band steps are uneven: up to 15000, 25000, 35000, 40000 and 45000; for
                // example, 38000 gives four stars.
                if (Score>10000 && Score<= 45000 )
                {
                    Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_3_3_us"));
                    if (Score <= 15000)
                    {
                       Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_9_us"));
                       Starscount = 1;
                       return;
                    }
                    if (Score > 15000 && Score <= 25000)
                    {
                        Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_9_1_us"));
                        Starscount = 2;
                        return;
                    }
                    if (Score > 25000 && Score <= 35000)
                    {
                        Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_9_2_us"));
                        Starscount = 3;
                        return;
                    }
                    if (Score > 35000 && Score <= 40000)
                    {
                        Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_9_3_us"));
                        Starscount = 4;
                        return;
                    }
                    if (Score > 40000 && Score <= 45000)
                    {
                        Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_9_4_us"));
                        Starscount = 5;
                        return;
                    }
                }
                else
                {
                    // Fourth band: below 55000 gives one star, and 55000 exactly gives two because
                    // this first test is strict; the rest go in steps of 10000 up to 95000.
                    if (Score > 45000 && Score <= 95000)
                    {
                        Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_3_4_us"));
                        if (Score < 55000)
                        {
                            Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_10_us"));
                            Starscount = 1;
                            return;
                        }
                        if (Score >= 55000 && Score <= 65000)
                        {
                            Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_10_1_us"));
                            Starscount = 2;
                            return;
                        }
                        if (Score > 65000 && Score <= 75000)
                        {
                            Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path+ "dwjm_10_2_us"));
                            Starscount = 3;
                            return;
                        }
                        if (Score > 75000 && Score <=85000)
                        {
                            Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_10_3_us"));
                            Starscount = 4;
                            return;
                        }
                        if (Score > 85000 && Score <= 95000)
                        {
                            Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_10_4_us"));
                            Starscount = 5;
                            return;
                        }
                    }
                    else
                    {
                        // The top band has no upper limit: 95001 to 115000 gives one star and any
                        // score above 165000 gives five.
                        if (Score > 95000 )
                        {
                            Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_3_5_us"));
                            if (Score <= 115000)
                            {
                                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_11_us"));
                                Starscount = 1;
                                return;
                            }
                            if (Score > 115000 && Score <= 125000)
                            {
                                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_11_1_us"));
                                Starscount = 2;
                                return;
                            }
                            if (Score > 125000 && Score <= 145000)
                            {
                                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_11_2_us"));
                                Starscount = 3;
                                return;
                            }
                            if (Score > 145000 && Score <= 165000)
                            {
                                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_11_3_us"));
                                Starscount = 4;
                                return;
                            }
                            if (Score > 165000)
                            {
                                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder(path + "dwjm_11_4_us"));
                                Starscount = 5;
                                return;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Uses the same bands, thresholds and star counts as SetAll_E but loads sprites from
    /// "Prefabs/UI/SEH/Texture/" without the _us suffix, so a threshold changed in one method must
    /// be changed in the other to keep both languages in step. Example: 120000 is in the top band
    /// and in 115001 to 125000, giving "dwjm_3_5", "dwjm_11_1" and two stars.
    /// </summary>
    private void SetAll(int Score)
    {
        if (Score<=2500)
            {
            Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3"));       
            // As in SetAll_E, the first step of this band is strict, so 500 falls into the
            // two-star step; the fourth band treats 55000 the same way.
            if (Score < 500)
            {
                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_7"));
                Starscount = 1;
                return;
             }
            if (Score >= 500 && Score <=1000 )
            {
                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_7_1"));
                Starscount = 2;
                return;
            }
            if (Score > 1000 && Score <=1500)
            {
                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_7_2"));
                Starscount = 3;
                return;
            }
            if (Score > 1500 && Score <=2000 )
            {
                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_7_3"));
                Starscount = 4;
                return;
            }
            if (Score > 2000 && Score <= 2500)
            {
                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_7_4"));
                Starscount = 5;
                return;
            }
        }
        else
        {
            if (Score > 2500 && Score<=10000)
            {
                Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_2"));
                if (Score <= 4000)
                {
                    Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_8"));
                    Starscount = 1;
                    return;
                }
                if (Score > 4000 && Score <=5500 )
                {
                    Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_8_1"));
                    Starscount = 2;
                    return;
                }
                if (Score > 5500 && Score<=7000)
                {
                    Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_8_2"));
                    Starscount = 3;
                    return;
                }
                if (Score > 7000 && Score<=8500)
                {
                    Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_8_3"));
                    Starscount = 4;
                    return;
                }
                if (Score > 8500 && Score <= 10000)
                {
                    Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_8_4"));
                    Starscount = 5;
                    return;
                }
            }
            else
            {
                if (Score>10000 && Score<= 45000 )
                {
                    Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_3"));
                    if (Score <= 15000)
                    {
                        Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_9"));
                        Starscount = 1;
                        return;
                    }
                    if (Score > 15000 && Score <=25000 )
                    {
                        Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_9_1"));
                        Starscount = 2;
                        return;
                    }
                    if (Score > 25000 && Score<=35000)
                    {
                        Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_9_2"));
                        Starscount = 3;
                        return;
                    }
                    if (Score > 35000 && Score<=40000)
                    {
                        Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_9_3"));
                        Starscount = 4;
                        return;
                    }
                    if (Score > 40000 && Score<=45000)
                    {
                        Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_9_4"));
                        Starscount = 5;
                        return;
                    }
                }
                else
                {
                    if (Score > 45000 && Score <= 95000)
                    {
                        Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_4"));
                        if (Score < 55000)
                        {
                            Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_10"));
                            Starscount = 1;
                            return;
                        }
                        if (Score >= 55000 && Score <= 65000)
                        {
                            Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_10_1"));
                            Starscount = 2;
                            return;
                        }
                        if (Score > 65000 && Score <= 75000)
                        {
                            Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_10_2"));
                            Starscount = 3;
                            return;
                        }
                        if (Score > 75000 && Score <=85000)
                        {
                            Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_10_3"));
                            Starscount = 4;
                            return;
                        }
                        if (Score > 85000 && Score <= 95000)
                        {
                            Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_10_4"));
                            Starscount = 5;
                            return;
                        }
                    }
                    else
                    {
                        if (Score > 95000 )
                        {
                            // The badge is set before the step tests, and any score above 95000
                            // reaches one of the five steps below.
                            Stage2.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_3_5"));
                            if (Score <= 115000)
                            {
                                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_11"));
                                Starscount = 1;
                                return;
                            }
                            if (Score > 115000 && Score <= 125000)
                            {
                                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_11_1"));
                                Starscount = 2;
                                return;
                            }
                            if (Score > 125000 && Score <= 145000)
                            {
                                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_11_2"));
                                Starscount = 3;
                                return;
                            }
                            if (Score> 145000 && Score <=165000)
                            {
                                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_11_3"));
                                Starscount = 4;
                                return;
                            }
                            if (Score > 165000)
                            {
                                Name.SetSprit(ObjectLoader.GetSpriteBySpriteHolder("Prefabs/UI/SEH/Texture/dwjm_11_4"));
                                Starscount = 5;
                                return;
                            }
                        }
                    }
                }
            }
        }
        
    }


    /// <summary>
    /// Timeline: the effect turns on, then 1.5 s pass, the badge is redrawn for NewScore, 0.5 s
    /// pass, one star lights every 0.3 s, 1.0 s passes and the panel hides. WaitForSeconds runs on
    /// scaled time, so a Time.timeScale of 0 would stall this sequence. Example: with four stars
    /// the panel hides about 1.5 + 0.5 + 4 × 0.3 + 1.0 = 4.2 s after showing.
    /// </summary>
    IEnumerator Show()
    {
        int n = 0;
        Shan.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        // This redraw overwrites Starscount with the count for the highest score, which the loop
        // below then uses.
        if (SingletonNoMono<SystemCaller>.Instance.LanguageSelect() == 1)
        {
            SetAll_E(NewScore);
        }
        else
            SetAll(NewScore);
        yield return new WaitForSeconds(0.5f);
        // Lights Star[0] up to Star[Starscount-1]; Starscount never exceeds 5, matching the list
        // size.
        while (n < Starscount)
        {
            Star[n].SetActive(true);
            yield return new WaitForSeconds(0.3f);
            n++;
        }
        yield return new WaitForSeconds(1.0f);
        // Stars are switched off after hiding so the next show starts with none lit.
        Hide();
        for (int i = 0; i < 5; i++)
            Star[i].SetActive(false);

    }
}
