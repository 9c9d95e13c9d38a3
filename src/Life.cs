/*
 * Tracks lives and one ordered refill time per missing life in lifesRespawn, saving after each
 * change; UpdateLife grants refills already due, and an ad refill restarts the remaining timers
 * from now.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Life
{
    public int life;
    public int maxLife;
    public int minutesWait;
    public List<System.DateTime> lifesRespawn;

    public Life()
    {
        //5 lifes max at beginning and minutes for a life to respawn
        life = 5;
        maxLife = 5;
        minutesWait = 10;
        lifesRespawn = new List<System.DateTime>();
    }

    public void AddLife(int _nbLife, bool _fromAd)
    {
        if (life < maxLife)
        {
            life += _nbLife;
            lifesRespawn.RemoveRange(0, _nbLife);

            if (_fromAd == true)
            {
                //times setted to the time we playd ad
                for (int i = 1; i <= lifesRespawn.Count; i++)
                {
                    lifesRespawn[i - 1] = System.DateTime.Now.AddMinutes(i * minutesWait);
                }
            }

            SaveManager.Instance.Save();
        }
    }

    public void RemoveLife()
    {
        int _nbZero = maxLife - life;

        life--;
        if (_nbZero == 0)
        {
            lifesRespawn.Add(System.DateTime.Now.AddMinutes(minutesWait));
        }
        else
        {
            // The new refill is queued after the last pending one, so with a 10 minute wait one
            // due in 4 minutes puts this one 14 minutes out.
            lifesRespawn.Add(lifesRespawn[_nbZero - 1].AddMinutes(minutesWait));
        }
        SaveManager.Instance.Save();
    }

    public void UpdateLife()
    {
        int _nbZero = maxLife - life;
        for (int i = _nbZero; i > 0; i--)
        {
            // Scanning back from the latest entry, the first one due at position i means i lives
            // are owed: with three pending and only the second past, two lives are added.
            if (lifesRespawn[i-1] <= System.DateTime.Now)
            {
                AddLife(i, false);
                break;
            }
        }
        SaveManager.Instance.Save();
    }
}
