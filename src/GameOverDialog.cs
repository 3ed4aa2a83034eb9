/*
 * Shows the end-of-level panel in one of three variants chosen by Show's crash code, animates up
 * to three earned stars, and shows per-level stats read from PlayerPrefs. Show picks the variant,
 * sets the star counts and starts the timer. Update, which the owner must call every frame,
 * reveals one star every half second. OnGUI, called from the owner's GUI pass, draws everything
 * and raises the button events. Stars, the level number and Next appear only when the code is not
 * a crash; code 1 also sets Check.
 */
using UnityEngine;
using oldUtil;
public class GameOverDialog
{
	public delegate void OnClickEvent();

	//GUISkins--------------
	GUISkin button_restart;
	GUISkin button_mainmenu;
	GUISkin button_next;
    GUISkin Button_Restart_onpause;
    GUISkin leaderBoard;

	//Textures--------------
	Texture2D dialog;
	Texture2D caption;
	Texture2D[] stars;
	Texture2D star;

	//Other-------------
	public bool isShown = false;
	/// <summary>
	/// True for crash codes 0 and 2; it hides the stars, the level number and Next, and stops
	/// Update's reveal.
	/// </summary>
	bool isGameOverWithCrash = false;
	Rect rect;
	Texture2D animation;
	/// <summary>
	/// starTimer marks the last reveal; starsCounter is the highest revealed star index, running
	/// from -1 (none) to 2.
	/// </summary>
	float starTimer;
	float starsCounter;

	/// <summary>
	/// starGained is the earned star count from Show; starGainedCounter counts reveal steps so that
	/// Audio_Star fires only for earned stars.
	/// </summary>
	float starGained;
	float starGainedCounter;

    int crash;

    /// <summary>
    /// Set by crash code 1 and never cleared here, so later Show calls on this instance keep the
    /// on-pause restart skin.
    /// </summary>
    bool Check = false;
    public GameOverDialog()
    {
        dialog = (Texture2D)Resources.Load("Game Over/gameover dialog", typeof(Texture2D));

        star = (Texture2D)Resources.Load("Game Over/texture_star2", typeof(Texture2D));

        button_restart = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart", typeof(GUISkin));
        button_mainmenu = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
        button_next = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Next", typeof(GUISkin));
        Button_Restart_onpause = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Restart_OnPause", typeof(GUISkin));
        leaderBoard = (GUISkin)Resources.Load("GUISkins/Game Play/LeaderBoard", typeof(GUISkin));

        // Centered like the other dialogs but raised 20 pixels and made 50 pixels taller. The rect
        // is sized from the texture loaded here and is not recomputed when Show swaps the texture,
        // so every variant is drawn into this rect.
        rect = new Rect(Screen.width / 2 - Utils.getX(dialog.width) / 2, Screen.height / 2 - Utils.getY(dialog.height) / 2 - 20f, Utils.getX(dialog.width), Utils.getY(dialog.height) + 50f);

        button_next.label.fontSize = (int)Utils.getX(38);

        stars = new Texture2D[3];
    }

	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Next_OnClick;
	public event OnClickEvent Audio_Star;
    public event System.Action Leader_board;
    public event OnClickEvent submit_score;
	
	//called externally
	public void Show(int crash,int stars)
	{
        isShown = true;
		
		// Codes 0 and 2 count as a crash; any other value, 1 included, shows the stars.
		if(crash == 0 || crash == 2)
		{
			isGameOverWithCrash = true;	
		}
		else
		{
			isGameOverWithCrash = false;
		}

		starGained = stars;
		starGainedCounter = 0;

        if(crash==0)
        dialog = (Texture2D)Resources.Load("Game Over/gameover dialog", typeof(Texture2D));
        else if(crash==1)
        {
        dialog = (Texture2D)Resources.Load("Game Over/gamecomplete dialog", typeof(Texture2D));
        Check = true;
        }
        else if(crash == 2)
        {
            dialog = (Texture2D)Resources.Load("Game Over/timeup dialog", typeof(Texture2D));
        }

        // Starting at -1 with the timer set to now means the first star appears 0.5 s after Show.
        starTimer = Time.time;
		starsCounter = -1;

		ShowStars(stars);
    }

	public void Hide()
	{
		isShown = false;
	}

	/// <summary>
	/// Fills the first st slots with the filled star and the rest with the empty one. An st of 2
	/// gives filled, filled, empty, and an st of 0 or less gives three empty stars.
	/// </summary>
	void ShowStars(int st)
	{
		int i = 0;

		for(; i < st; i++)
		{
			stars[i] = (Texture2D)Resources.Load("Game Over/texture_star1", typeof(Texture2D));
		}
		for(; i < 3; i++)
		{
			stars[i] = (Texture2D)Resources.Load("Game Over/texture_star2", typeof(Texture2D));
		}
	}

	public void Update()
	{
		if(!isGameOverWithCrash)
		{
			// Each 0.5 s step raises starsCounter from -1 up to 2, three steps in all. With
			// starGained 2, the steps at 0.5 s and 1.0 s play Audio_Star (counters 0 and 1 are
			// below 2), and the step at 1.5 s does not.
			if(Time.time - starTimer >= 0.5f)
			{
				if(starsCounter < 2)
				{
					starTimer = Time.time;

					starsCounter++;

					if(starGainedCounter < starGained)
					{
						Audio_Star();
					}

					starGainedCounter++;
				}
			}
		}
	}

	public void OnGUI()
	{
		if(isShown)
		{
			GUI.DrawTexture(rect,dialog);

			float x = Utils.getX(300f);

			if(!isGameOverWithCrash)
			{
				// Three empty stars 70 apart, then over them the stars revealed so far.
				for(int i = 0; i < 3; i++)
				{
					GUI.DrawTexture(new Rect(x, Utils.getY(120f), Utils.getX(star.width), Utils.getY(star.height)), star);
					x += Utils.getX(70f);
				}

				x = Utils.getX(300f);
				for(int i = 0; i < 3; i++)
				{
					if(i <= starsCounter)
					{
						GUI.DrawTexture(new Rect(x, Utils.getY(120f), Utils.getX(stars[i].width), Utils.getY(stars[i].height)), stars[i]);
						x += Utils.getX(70f);
					}
				}
			
				GUI.skin = button_next;
				button_next.label.fontSize = (int)Utils.getX(27);
				
				// The level number shown is loadedLevel - 3: scene 7 shows 4.
				GUI.Label(new Rect(Utils.getX(320f), rect.y+Utils.getY(35), Utils.getX(50f), Utils.getY(197f)), (Application.loadedLevel - 3)+"");
			}

			// Main Menu Button-----------------------
			GUI.skin = button_mainmenu;
			if ( GUI.Button( new Rect(
				Utils.getX(197f),
				Utils.getY(320f), 
				Utils.getX(button_mainmenu.button.active.background.width), 
				Utils.getY(button_mainmenu.button.active.background.height)), 
				"")
			)
			{
				Button_MainMenu_OnClick();
			}

			// Next Button-----------------------
			float tempX = 490f;

            // tempX places the restart button: 490 on a crash, 335 beside Next, or 485 when
            // loadedLevel is 23 or more and Next is not drawn. The 490f start value is overwritten
            // in every branch.
            if (isGameOverWithCrash)
            {
                tempX = Utils.getX(490);
            }
            else
            {
                tempX = Utils.getX(335f);

                if (Application.loadedLevel < 23)
                {
                    GUI.skin = button_next;

                    if (GUI.Button(new Rect(
                            Utils.getX(472f),
                            Utils.getY(320f), 
                            Utils.getX(button_next.button.active.background.width), 
                            Utils.getY(button_next.button.active.background.height)), 
                            "")
                    )
                    {
                        Button_Next_OnClick();
                    }
                }
                else
                {
                    tempX = Utils.getX(485f);
                }
            }

            // A completed level uses the on-pause restart skin at tempX; otherwise the normal skin
            // is shifted 17 units left.
            if (Check)
            {
                GUI.skin = Button_Restart_onpause;
                if (GUI.Button(new Rect(
                    tempX + Utils.getX(-.1f),
                    Utils.getY(320f),
                    Utils.getX(Button_Restart_onpause.button.active.background.width),
                    Utils.getY(Button_Restart_onpause.button.active.background.height)),
                    "")
                )
                {
                    Button_Restart_OnClick();
                }
            }

            // Restart Button-----------------------
            if (!Check)
            {
                GUI.skin = button_restart;
                if (GUI.Button(new Rect(
                    tempX - Utils.getX(17f),
                    Utils.getY(320f),
                    Utils.getX(button_restart.button.active.background.width),
                    Utils.getY(button_restart.button.active.background.height)),
                    "")
                )
                {
                    Button_Restart_OnClick();
                }
            }

            // The labels below draw with whichever restart skin was set last; this size is set
            // only on button_restart's label style.
            button_restart.label.fontSize = (int)Utils.getY(25f);

            // The stats keys use loadedLevel - 4, one less than the level label: scene 7 reads
            // cash_level3 and coins_level3. A missing int key shows 0, and a missing time shows an
            // empty string.
            GUI.Label(new Rect(Utils.getX(300f), Utils.getY(190f), Utils.getX(200f), Utils.getY(100f)), PlayerPrefs.GetInt("cash_level" + (Application.loadedLevel - 4)) + "");
            GUI.Label(new Rect(Utils.getX(380f), Utils.getY(240f), Utils.getY(200f), Utils.getY(100f)), PlayerPrefs.GetInt("coins_level" + (Application.loadedLevel - 4)) + "");
            GUI.Label(new Rect(Utils.getX(420f), Utils.getY(190f), Utils.getX(200f), Utils.getY(100f)), PlayerPrefs.GetString("time"));

            GUI.skin = leaderBoard;
            if (GUI.Button(new Rect(
                   Utils.getX(330f),
                   Utils.getY(240f),
                   Utils.getX(leaderBoard.button.active.background.width),
                   Utils.getY(leaderBoard.button.active.background.height)),
                   "")
               )
            {
                Leader_board();
            }
        }
    }
}
