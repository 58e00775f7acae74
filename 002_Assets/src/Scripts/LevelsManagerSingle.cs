/*
 * Tracks story progress with PlayerPrefs keys scoped to each chapter. The static ChapterStory
 * picks the chapter, and LevelsDone reads and writes that chapter's count. Reaching the chapter's
 * level count records the next chapter as done.
 */
using UnityEngine;

/// <summary>
/// Класс управляет прохождением уровней
/// </summary>
public static class LevelsManagerSingle 
{
    private static int _currentIndex;
    public static int ChapterStory = 0;

    public static int LevelsDone
    {
        get
        {
            // A chapter with no saved value starts at 1, and that default is written back.
            if (!PlayerPrefs.HasKey("SingleLevelsDone_" + ChapterStory))
                PlayerPrefs.SetInt("SingleLevelsDone_" + ChapterStory, 1);
			return PlayerPrefs.GetInt("SingleLevelsDone_" + ChapterStory);
        }
        set
        {
            PlayerPrefs.SetInt("SingleLevelsDone_" + ChapterStory, value);
            Debug.Log("LevelsDone " +GetLevelsCount() + " " +GetChapterDone(ChapterStory+1) );
            // Example: chapter 0 has 8 levels, so setting 8 stores ChapterDone as 1 unless chapter
            // 1 already counts as done.
            if (value >= GetLevelsCount())
            {
                Debug.Log("LevelsDone " + GetLevelsCount() + " " + GetChapterDone(ChapterStory+1));
                if(!GetChapterDone(ChapterStory+1))
                    PlayerPrefs.SetInt("ChapterDone",  ChapterStory+1);
            }
        }
    }
    public static int GetLevelsCount(int ch = -1)
    {
        int chapterId = ch < 0? ChapterStory : ch;
       
        switch (chapterId)
        {
            case 0: return 8;
            case 1: return 8;
            case 2: return 8;
        }
        return 0;
    }
    public static int currentIndex
    {
        get
        {
           
            return _currentIndex;
        }
        set
        {
            // Values above the chapter's level count wrap back to 1; for example, 9 in an 8-level
            // chapter becomes 1.
            _currentIndex = value > GetLevelsCount() ? 1 : value;
        }
    }

    public static string NextOrReplay(bool isWin)
    {
        int beforLevel = 0;
        for (int i = 0; i < ChapterStory; i++)
        {
            beforLevel += GetLevelsCount(i);
        }
        // Levels are numbered across chapters. In chapter 1 with currentIndex 3, the earlier
        // chapter adds 8, so a win gives story12 and a loss gives story11.
        int numb = beforLevel + currentIndex + (isWin? (+ 1): 0);
        return "story" +numb;
    }
    public static int GetRealCurLevel(int lvl = 0)
    {
        //level + levelsInChapter
        int beforLevel = 0;
        for (int i = 0; i < ChapterStory; i++)
        {
            beforLevel += GetLevelsCount(i);
        }
        return beforLevel + (lvl > 0 ? lvl : currentIndex);
    }
    public static bool GetChapterDone(int chapterId)
    {
        Debug.Log("ChapterDone " + PlayerPrefs.GetInt("ChapterDone") + " : " + chapterId);
        // A chapter counts as done when its id is at most the stored ChapterDone value.
        if(PlayerPrefs.HasKey("ChapterDone") && chapterId <= PlayerPrefs.GetInt("ChapterDone"))
            return true ;
        return false;
    }
}
