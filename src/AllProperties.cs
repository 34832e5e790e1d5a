using UnityEngine;

/// <summary>
///only any class can set and get Game's properties
/// </summary>
public class AllProperties : MonoBehaviour
{
    #region constants
    /// <summary>
    /// default no lifes
    /// </summary>
    private const int DEFAULT_LIFES = 3;
    /// <summary>
    /// min no lifes
    /// </summary>
    private const int MIN_LIFES = 3;

    /// <summary>
    /// constant for default value for min background sound
    /// </summary>
    private const float DEFAULT_BACK_GROUND_SOUNDS = 0f;
    /// <summary>
    /// constant for default value for min background sfx sound
    /// </summary>
    private const float DEFAULT_SFX_SOUNDS = 0f;

    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string BACKGROUNDSOUNDS = "BackGroundSound";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string SFXSOUNDS = "SfxSounds";
    /// <summary>
    /// key name for accessing in player's prefencesscore
    /// </summary>
    private const string HIGHSCORE = "HighScore";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string LIFES = "lifes";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string SCORE = "Score";

    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string smallBollLifeTimeName = "smallBollLifeTime";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string bigBollLifeTimeName = "bigBollLifeTime";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string bollSpeedUpLifeTimeName = "bollSpeedUpLifeTime";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string bollSpeedDownLifeTimeName = "bollSpeedDownLifeTime";

    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string smallBulletNoName = "smallBulletNoName";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string smallBarLifeTimeName = "smallBarLifeTime";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string bigBarLifeTimeName = "bigBarLifeTime";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string barBulletNoName = "barBulletNo";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string barInverseMovementLifeTimeName = "barInverseMovementLifeTime";

    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string BOMB_BOLL_LIFE_TIME = "bombBollLifeTime";
    private const string BOMB_BOLL_EXPLOSION_RANGE = "bombBollExplosionRange";
    /// <summary>
    /// key name for accessing in player's prefences
    /// </summary>
    private const string PASSER_BOLL_LIFE_TIME = "passerBollLifeTime";
    #endregion

    #region privateVariables
    /// <summary>
    /// what is back ground sound
    /// </summary>
    private float backGroundSounds;
    /// <summary>
    /// what is sfx sounds
    /// </summary>
    private float sfxSounds;
    /// <summary>
    /// high score
    /// </summary>
    private int highScore;
    /// <summary>
    /// no of lifes
    /// </summary>
    private int lifes = DEFAULT_LIFES;
    /// <summary>
    /// current score
    /// </summary>
    private int score;

    /// <summary>
    /// life time of small ball
    /// </summary>
    private float smallBollLifeTime = 0.5f;
    /// <summary>
    /// life time of big ball
    /// </summary>
    private float bigBollLifeTime = 0.5f;
    /// <summary>
    /// life time of fast ball
    /// </summary>
    private float bollSpeedUpLifeTime = 0.5f;
    /// <summary>
    /// life time of slow ball
    /// </summary>
    private float bollSpeedDownLifeTime = 0.5f;

    /// <summary>
    /// no if bullets powerBar
    /// </summary>
    private int smallBulletNo = 5;
    /// <summary>
    /// life time of small bar
    /// </summary>
    private float smallBarLifeTime = 0.5f;
    /// <summary>
    /// life time of big bar
    /// </summary>
    private float bigBarLifeTime = 0.5f;
    /// <summary>
    /// no of bullets in barPower
    /// </summary>
    private int barBulletNo = 5;
    /// <summary>
    /// life time of bar inverse movement
    /// </summary>
    private float barInverseMovementLifeTime = 0.5f;

    /// <summary>
    /// life time of bomb ball power
    /// </summary>
    private float bombBollLifeTime = 0.5f;
    private float bombBollExplosionRange = 0.5f;
    /// <summary>
    /// life time of passer ball power
    /// </summary>
    private float passerBollLifeTime = 0.5f;
    #endregion

    /// <summary>
    /// any awake methods initialisation
    /// </summary>
    private void Awake()
    {
        // get values from player's prefences
        backGroundSounds = PlayerPrefs.GetFloat(BACKGROUNDSOUNDS, DEFAULT_BACK_GROUND_SOUNDS);
        sfxSounds = PlayerPrefs.GetFloat(SFXSOUNDS, DEFAULT_SFX_SOUNDS);
        highScore = PlayerPrefs.GetInt(HIGHSCORE, 0);
        lifes = PlayerPrefs.GetInt(LIFES, DEFAULT_LIFES);

        if (lifes < DEFAULT_LIFES)
        {
            lifes = DEFAULT_LIFES;
            PlayerPrefs.SetInt(LIFES,lifes);
        }

        score = PlayerPrefs.GetInt(SCORE, 0);

        smallBollLifeTime = PlayerPrefs.GetFloat(smallBollLifeTimeName, 10);
        bigBollLifeTime = PlayerPrefs.GetFloat(bigBollLifeTimeName, 10);
        bollSpeedUpLifeTime = PlayerPrefs.GetFloat(bollSpeedUpLifeTimeName, 10);
        bollSpeedDownLifeTime = PlayerPrefs.GetFloat(bollSpeedDownLifeTimeName, 10);

        smallBulletNo = PlayerPrefs.GetInt(smallBulletNoName, 18);
        bigBarLifeTime = PlayerPrefs.GetFloat(bigBarLifeTimeName, 10);
        smallBarLifeTime = PlayerPrefs.GetFloat(smallBarLifeTimeName, 10);
        barBulletNo = PlayerPrefs.GetInt(barBulletNoName, 16);
        barInverseMovementLifeTime = PlayerPrefs.GetFloat(barInverseMovementLifeTimeName, 10);

        bombBollLifeTime = PlayerPrefs.GetFloat(BOMB_BOLL_LIFE_TIME, 10);
        bombBollExplosionRange = PlayerPrefs.GetFloat(BOMB_BOLL_EXPLOSION_RANGE, 0.5f);
        passerBollLifeTime = PlayerPrefs.GetFloat(PASSER_BOLL_LIFE_TIME, 10);
    }

    #region methods&interval

    /// <summary>
    /// return minimum no of lifes 
    /// </summary>
    public int getMinLifes()
    {
        return MIN_LIFES;
    }

    /// <summary>
    /// return default value for min background sound
    /// </summary>
    public float getDefaultBackGroundSoundValue()
    {
        return DEFAULT_BACK_GROUND_SOUNDS;
    }

    /// <summary>
    /// return default value for min sfx sound
    /// </summary>
    public float getDefaultSfxSoundValue()
    {
        return DEFAULT_SFX_SOUNDS;
    }

    /// <summary>
    /// set the value of background volune
    /// </summary>
    public void setBackGroundVolumeValue(float value)
    {
        backGroundSounds = value;
        PlayerPrefs.SetFloat(BACKGROUNDSOUNDS, backGroundSounds);
    }
    /// <summary>
    /// return the value of background volune
    /// </summary>
    public float getBackGroundVolumeValue()
    {
        return backGroundSounds;
    }

    /// <summary>
    /// set the value of sfx sounds 
    /// </summary>
    public void setSfxSoundsValue(float value)
    {
        sfxSounds = value;
        PlayerPrefs.SetFloat(SFXSOUNDS, sfxSounds);
    }
    /// <summary>
    /// get the value of sfx sounds 
    /// </summary>
    public float getSfxSoundsValue()
    {
        return sfxSounds;
    }

    /// <summary>
    /// sets high score to its appropriate store
    /// </summary>
    public void setHighScore(int h)
    {
        highScore = h;
        PlayerPrefs.SetInt(HIGHSCORE, h);
    }
    /// <summary>
    /// gets high score from its appropriate store
    /// </summary>
    public int getHighScore()
    {
        return highScore;
    }

    /// <summary>
    /// set lifes to its appropriate store
    /// </summary>
    public void setLifes(int life)
    {
        lifes = life;
        PlayerPrefs.SetInt(LIFES, lifes);
    }
    /// <summary>
    /// get lifes to its appropriate store
    /// </summary>
    public int getLifes()
    {
        lifes = PlayerPrefs.GetInt(LIFES, DEFAULT_LIFES);
        return lifes;
    }

    /// <summary>
    /// set score to its appropriate store
    /// </summary>
    public void setScore(int s)
    {
        score = s;
        PlayerPrefs.SetInt(SCORE, score);
    }
    /// <summary>
    /// get score to its appropriate store
    /// </summary>
    public int getScore()
    {
        return score;
    }



    /// <summary>
    /// setter for smallBollLifeTime
    /// </summary>
    public void setSmallBollLifeTime(float time)
    {
        smallBollLifeTime = time;
        PlayerPrefs.SetFloat(smallBollLifeTimeName,smallBollLifeTime);
    }
    /// <summary>
    /// getter for smallBollLifeTime
    /// </summary>
    public float getSmallBollLifeTime()
    {
        return smallBollLifeTime;
    }

    /// <summary>
    /// setter for bigBollLifeTime
    /// </summary>
    public void setBigBollLifeTime(float time)
    {
        bigBollLifeTime = time;
        PlayerPrefs.SetFloat(bigBollLifeTimeName,bigBollLifeTime);
    }
    /// <summary>
    /// getter for bigBollLifeTime
    /// </summary>
    public float getBigBollLifeTime()
    {
        return bigBollLifeTime;
    }

    /// <summary>
    /// setter for bollSpeedUpLifeTime
    /// </summary>
    public void setBollSpeedUpLifeTime(float time)
    {
        bollSpeedUpLifeTime = time;
        PlayerPrefs.SetFloat(bollSpeedUpLifeTimeName, bollSpeedUpLifeTime);
    }
    /// <summary>
    /// getter for bollSpeedUpLifeTime
    /// </summary>
    public float getBollSpeedUpLifeTime()
    {
        return bollSpeedUpLifeTime;
    }

    /// <summary>
    /// setter for bollSpeedDownLifeTime
    /// </summary>
    public void setBollSpeedDownLifeTime(float time)
    {
        bollSpeedDownLifeTime = time;
        PlayerPrefs.SetFloat(bollSpeedDownLifeTimeName, bollSpeedDownLifeTime);
    }
    /// <summary>
    /// getter for bollSpeedDownLifeTime
    /// </summary>
    public float getBollSpeedDownLifeTime()
    {
        return bollSpeedDownLifeTime;
    }

    /// <summary>
    /// setter for smallBulletNo
    /// </summary>
    public void setSmallBulletNo(int no)
    {
        smallBulletNo = no;
        PlayerPrefs.SetInt(smallBulletNoName,smallBulletNo);
    }
    /// <summary>
    /// getter for smallBulletNo
    /// </summary>
    public int getSmallBulletNo()
    {
        return smallBulletNo;
    }

    /// <summary>
    /// setter for bigBarLifeTime
    /// </summary>
    public void setBigBarLifeTime(float time)
    {
        bigBarLifeTime = time;
        PlayerPrefs.SetFloat(bigBarLifeTimeName, bigBarLifeTime);
    }
    /// <summary>
    /// getter for bigBarLifeTime
    /// </summary>
    public float getBigBarLifeTime()
    {
        return bigBarLifeTime;
    }


    /// <summary>
    /// setter for smallBarLifeTime
    /// </summary>
    public void setSmallBarLifeTime(float time)
    {
        smallBarLifeTime = time;
        PlayerPrefs.SetFloat(smallBarLifeTimeName, smallBarLifeTime);
    }
    /// <summary>
    /// getter for smallBarLifeTime
    /// </summary>
    public float getSmallBarLifeTime()
    {
        return smallBarLifeTime;
    }

    /// <summary>
    /// setter for barBulletNo
    /// </summary>
    public void setBarBulletNo(int no)
    {
        barBulletNo = no;
        PlayerPrefs.SetInt(barBulletNoName, barBulletNo);
    }
    /// <summary>
    /// getter for barBulletNo
    /// </summary>
    public int getBarBulletNo()
    {
        return barBulletNo;
    }

    /// <summary>
    /// setter for barInverseMovementLifeTime
    /// </summary>
    public void setBarInverseMovementLifeTime(float time)
    {
        barInverseMovementLifeTime = time;
        PlayerPrefs.SetFloat(barInverseMovementLifeTimeName, barInverseMovementLifeTime);
    }
    /// <summary>
    /// getter for barInverseMovementLifeTime
    /// </summary>
    public float getBarInverseMovementLifeTime()
    {
        return barInverseMovementLifeTime;
    }

    /// <summary>
    /// setter for bombBollLifeTime
    /// </summary>
    public void setBombBollLifeTime(float time)
    {
        bombBollLifeTime = time;
        PlayerPrefs.SetFloat(BOMB_BOLL_LIFE_TIME, bombBollLifeTime);
    }
    /// <summary>
    /// getter for bombBollLifeTime
    /// </summary>
    public float getBombBollLifeTime()
    {
        return bombBollLifeTime;
    }
    /// <summary>
    /// setter for bombBollExplosionRange
    /// </summary>
    public void setBombBollExplosionRange(float range)
    {
        bombBollExplosionRange = range;
        PlayerPrefs.SetFloat(BOMB_BOLL_EXPLOSION_RANGE, bombBollExplosionRange);
    }
    /// <summary>
    /// getter for bombBollExplosionRange
    /// </summary>
    public float getBombBollExplosionRange()
    {
        return bombBollExplosionRange;
    }

    /// <summary>
    /// setter for passerBollLifeTime
    /// </summary>
    public void setPasserBollLifeTime(float time)
    {
        passerBollLifeTime = time;
        PlayerPrefs.SetFloat(PASSER_BOLL_LIFE_TIME, passerBollLifeTime);
    }
    /// <summary>
    /// getter for passerBollLifeTime
    /// </summary>
    public float getPasserBollLifeTime()
    {
        return passerBollLifeTime;
    }
    #endregion    
}
