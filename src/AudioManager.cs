using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager audioMng;

    public AudioSource playingSong;


    [SerializeField]
    private AudioSource[] songs;

    void Awake()
    {
        // The first instance survives scene loads. Any later copy destroys itself, so only one
        // manager plays songs.
        if (!audioMng)
        {
            DontDestroyOnLoad(this.gameObject);
            audioMng = this;
        }
        else
        {
            if (audioMng != this)
                Destroy(this.gameObject);
        }
    }

    // Use this for initialization
    void Start ()
    {
        foreach(AudioSource sound in songs)
        {
            sound.Stop();
        }
        playingSong.Play();


        // audioVolume 0 means sound on and 1 means muted. The song still starts while muted, so
        // unmuting only has to raise the volume; every song is muted, not only this one.
        if (GameControl.control.audioVolume == 1)
        {
            ChangeVolumeSettings();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// songs is used by fixed index (0 title, 1 death, 2 game), so the array needs at least three
    /// entries in that order.
    /// </summary>
    public void PlayerDeath()
    {
        playingSong.Stop();
        playingSong = songs[1];
        playingSong.Play();
    }

    public void TitleSong()
    {
        playingSong.Stop();
        playingSong = songs[0];
        playingSong.Play();
    }

    public void GameSong()
    {
        playingSong.Stop();
        playingSong = songs[2];
        playingSong.Play();
    }

    public void ChangeVolumeSettings()
    {
        if (GameControl.control.audioVolume == 0)
        {
            foreach (AudioSource sound in songs)
            {
                sound.volume =1;
            }
        }else
        {
            foreach (AudioSource sound in songs)
            {
                sound.volume = 0;
            }
        }
    }


}
