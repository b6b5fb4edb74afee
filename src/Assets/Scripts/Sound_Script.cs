/*
 * Plays the game's sound effects, with one AudioSource for each effect and three slots for the bom
 * sound. Each play method does nothing when SaveValue.Instance.SOUND is off. Otherwise it sets the
 * source's volume from SoundVolume, sometimes scaled down by 3 or 4, and starts it. PauseGame
 * records which sources were playing at that moment. ContinueGame and StopGame act only on that
 * record, so they need a prior PauseGame call. playBom returns the slot it used, and callers pass
 * that slot to stopBom.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sound_Script : MonoBehaviour {

    public AudioSource alert;
    /// <summary>
    /// Three separate sources let up to three bom sounds overlap. playBom hands out whichever slot
    /// is idle.
    /// </summary>
    public AudioSource[] bom = new AudioSource[3];
    public AudioSource diam;
    public AudioSource dorong;
    public AudioSource boxMoving;
    public AudioSource duri;
    public AudioSource es_uap;
    public AudioSource jalan;
    public AudioSource jebakan_babi;
    public AudioSource per;
    public AudioSource teleport1;
    public AudioSource teleport2;
    public AudioSource teriak;
    public AudioSource tombol_laser;
    public AudioSource tuas_pintu;
    public AudioSource save_friend;
    public AudioSource save_friend2;
    public AudioSource save_friend3;
    public AudioSource jatuh;
    public AudioSource score_count;
    public AudioSource newAch;
    public AudioSource newHighScore;
    public AudioSource cleared;
    public AudioSource success;

    /// <summary>
    /// PauseGame fills this list, and ContinueGame and StopGame read it. Neither of those two
    /// empties it, so the same sources stay listed until the next PauseGame.
    /// </summary>
    List<AudioSource> pausedSounds = new List<AudioSource>();
    void Start() {
    }

    public void PauseGame() {

        // The record from any earlier pause is dropped, so only the sources playing now are
        // resumed later.
        if (pausedSounds.Count > 0) {
            pausedSounds.Clear();
        }
        // Each source is paused and recorded only if it is playing at this moment. Idle sources
        // are left out, so ContinueGame will not start them.
        if (alert.isPlaying) {
            alert.Pause();
            pausedSounds.Add(alert);
        }
        if (bom[0].isPlaying) {
            bom[0].Pause();
            pausedSounds.Add(bom[0]);
        }
        if (bom[1].isPlaying) {
            bom[1].Pause();
            pausedSounds.Add(bom[1]);
        }
        if (bom[2].isPlaying) {
            bom[2].Pause();
            pausedSounds.Add(bom[2]);
        }
        if (diam.isPlaying) {
            diam.Pause();
            pausedSounds.Add(diam);
        }
        if (dorong.isPlaying) {
            dorong.Pause();
            pausedSounds.Add(dorong);
        }
        if (boxMoving.isPlaying) {
            boxMoving.Pause();
            pausedSounds.Add(boxMoving);
        }
        if (duri.isPlaying) {
            duri.Pause();
            pausedSounds.Add(duri);
        }
        if (es_uap.isPlaying) {
            es_uap.Pause();
            pausedSounds.Add(es_uap);
        }
        if (jalan.isPlaying) {
            jalan.Pause();
            pausedSounds.Add(jalan);
        }
        if (jebakan_babi.isPlaying) {
            jebakan_babi.Pause();
            pausedSounds.Add(jebakan_babi);
        }
        if (per.isPlaying) {
            per.Pause();
            pausedSounds.Add(per);
        }
        if (teleport1.isPlaying) {
            teleport1.Pause();
            pausedSounds.Add(teleport1);
        }
        if (teleport2.isPlaying) {
            teleport2.Pause();
            pausedSounds.Add(teleport2);
        }
        if (teriak.isPlaying) {
            teriak.Pause();
            pausedSounds.Add(teriak);
        }
        if (tombol_laser.isPlaying) {
            tombol_laser.Pause();
            pausedSounds.Add(tombol_laser);
        }
        if (tuas_pintu.isPlaying) {
            tuas_pintu.Pause();
            pausedSounds.Add(tuas_pintu);
        }
        if (save_friend.isPlaying) {
            save_friend.Pause();
            pausedSounds.Add(save_friend);
        }
        if (save_friend2.isPlaying) {
            save_friend2.Pause();
            pausedSounds.Add(save_friend2);
        }
        if (save_friend3.isPlaying) {
            save_friend3.Pause();
            pausedSounds.Add(save_friend3);
        }
        if (jatuh.isPlaying) {
            jatuh.Pause();
            pausedSounds.Add(jatuh);
        }
        if (score_count.isPlaying) {
            score_count.Pause();
            pausedSounds.Add(score_count);
        }
        if (newAch.isPlaying) {
            newAch.Pause();
            pausedSounds.Add(newAch);
        }
        if (newHighScore.isPlaying) {
            newHighScore.Pause();
            pausedSounds.Add(newHighScore);
        }
        if (cleared.isPlaying) {
            cleared.Pause();
            pausedSounds.Add(cleared);
        }
        if (success.isPlaying) {
            success.Pause();
            pausedSounds.Add(success);
        }
    }

    public void ContinueGame() {
        // Play is called on every recorded source. The list is kept afterwards, so a second call
        // acts on the same sources again.
        for (int i = 0; i < pausedSounds.Count; i++) {
            pausedSounds[i].Play();
        }
    }

    public void StopGame() {
        // Only sources recorded by the last PauseGame are stopped. Sounds started after that pause
        // keep playing. Null entries are skipped.
        for (int i = 0; i < pausedSounds.Count; i++) {
            if (pausedSounds[i] != null) {
                pausedSounds[i].Stop();
            }
        }
    }

    public void playAlert() {
        if (SaveValue.Instance.SOUND) {
            // The volume is set again on every call, so a change to SoundVolume takes effect the
            // next time the sound plays.
            alert.volume = SaveValue.Instance.SoundVolume;
            alert.Play();
        }
    }

    /// <summary>
    /// The slots are checked in the order 0, 1, 2, and the first idle one is used. For example,
    /// with slot 0 playing and slot 1 idle, the result is 1. The result is -1 when sound is off or
    /// all three slots are busy.
    /// </summary>
    public int playBom() {
        if (SaveValue.Instance.SOUND) {
            if (!bom[0].isPlaying) {
                bom[0].volume = SaveValue.Instance.SoundVolume;
                bom[0].Play();
                return 0;
            }

            if (!bom[1].isPlaying) {
                bom[1].volume = SaveValue.Instance.SoundVolume;
                bom[1].Play();
                return 1;
            }

            if (!bom[2].isPlaying) {
                bom[2].volume = SaveValue.Instance.SoundVolume;
                bom[2].Play();
                return 2;
            }
        }
        return -1;
    }

    public void stopBom(int idx) {
        // The -1 that playBom returns when it started nothing is ignored here, so callers can pass
        // its result straight back.
        if (idx >= 0 && bom[idx] != null) {
            bom[idx].Stop();
        }
    }

    public void playDiam() {
        if (SaveValue.Instance.SOUND) {
            diam.volume = SaveValue.Instance.SoundVolume;
            diam.Play();
        }
    }

    /// <summary>
    /// The stop methods do not check SOUND, so they stop a source even after sound has been turned
    /// off.
    /// </summary>
    public void stopDiam() {
        if (diam != null) {
            diam.Stop();
        }
    }

    public void playDorong() {
        if (SaveValue.Instance.SOUND) {
            dorong.volume = SaveValue.Instance.SoundVolume;
            dorong.Play();
        }
    }   

    public void stopDorong() {
        if (dorong != null) {
            dorong.Stop();
        }
    }

    /// <summary>
    /// This starts the box-moving source, which stopBoxMoving halts separately from the push sound.
    /// </summary>
    public void playBoxMoving() {
        if (SaveValue.Instance.SOUND) {
            boxMoving.volume = SaveValue.Instance.SoundVolume;
            boxMoving.Play();
        }
    }

    public void stopBoxMoving() {
        if (boxMoving != null && boxMoving != null) {
            boxMoving.Stop();
        }
    }

    public void playDuri() {
        if (SaveValue.Instance.SOUND) {
            duri.volume = SaveValue.Instance.SoundVolume;
            duri.Play();
        }
    }

    public void playEs_Uap() {
        if (SaveValue.Instance.SOUND) {
            es_uap.volume = SaveValue.Instance.SoundVolume;
            es_uap.Play();
        }
    }

    /// <summary>
    /// The walking source is started here and stopped only through stopJalan or a pause.
    /// </summary>
    public void playJalan() {
        if (SaveValue.Instance.SOUND) {
            jalan.volume = SaveValue.Instance.SoundVolume;
            jalan.Play();
        }
    }

    public void stopJalan() {
        if (jalan != null) {
            jalan.Stop();
        }
    }

    public void playJebakan() {
        if (SaveValue.Instance.SOUND) {
            jebakan_babi.volume = SaveValue.Instance.SoundVolume;
            jebakan_babi.Play();
        }
    }

    public void playPer() {
        if (SaveValue.Instance.SOUND) {
            per.volume = SaveValue.Instance.SoundVolume;
            per.Play();
        }
    }

    public void playTeleport1() {
        if (SaveValue.Instance.SOUND) {
            teleport1.volume = SaveValue.Instance.SoundVolume;
            teleport1.Play();
        }
    }

    public void playTeleport2() {
        if (SaveValue.Instance.SOUND) {
            teleport2.volume = SaveValue.Instance.SoundVolume;
            teleport2.Play();
        }
    }

    public void playTeriak() {
        if (SaveValue.Instance.SOUND) {
            teriak.volume = SaveValue.Instance.SoundVolume;
            teriak.Play();
        }
    }   

    public void PlayTombolLaser() {
        if (SaveValue.Instance.SOUND) {
            tombol_laser.volume = SaveValue.Instance.SoundVolume;
            tombol_laser.Play();
        }
    }  

    public void playTuasPintu() {
        if (SaveValue.Instance.SOUND) {
            tuas_pintu.volume = SaveValue.Instance.SoundVolume;
            tuas_pintu.Play();
        }
    }

    public void playSaveFriend() {
         if (SaveValue.Instance.SOUND) {
             // Each call looks up the object named "Controller" and reads next from its
             // Main_Script. When next is true, the volume drops to a third, so a SoundVolume of
             // 0.9 gives 0.3. When it is false, the full volume is used.
             if (GameObject.Find("Controller").GetComponent<Main_Script>().next) {
                save_friend.volume = SaveValue.Instance.SoundVolume/3f;
            } else {                
                save_friend.volume = SaveValue.Instance.SoundVolume;
            }
            save_friend.Play();
        }       
    }  

    public void playSaveFriend2() {
        if (SaveValue.Instance.SOUND) {
            // These two variants always play at a third of SoundVolume, with no controller check.
            save_friend2.volume = SaveValue.Instance.SoundVolume/3f;
            save_friend2.Play();
        }
    } 

    public void playSaveFriend3() {
        if (SaveValue.Instance.SOUND) {
            save_friend3.volume = SaveValue.Instance.SoundVolume/3f;
            save_friend3.Play();
        }
    }  

    public void playJatuh() {
        if (SaveValue.Instance.SOUND) {
            jatuh.volume = SaveValue.Instance.SoundVolume;
            jatuh.Play();
        }
    }

    /// <summary>
    /// The score-count source is started here and halted through stopScoreCount.
    /// </summary>
    public void playScoreCount() {
        if (SaveValue.Instance.SOUND) {
            score_count.volume = SaveValue.Instance.SoundVolume;
            score_count.Play();
        }
    }

    public void stopScoreCount() {
        if (score_count != null) {
            score_count.Stop();
        }
    }

    public void playNewAch() {
        if (SaveValue.Instance.SOUND) {
            // Achievement, high-score and cleared sounds play at a quarter of SoundVolume, so 0.8
            // gives 0.2.
            newAch.volume = SaveValue.Instance.SoundVolume/4f;
            newAch.Play();
        }
    }

    public void playNewHighScore() {
        if (SaveValue.Instance.SOUND) {
            newHighScore.volume = SaveValue.Instance.SoundVolume/4f;
            newHighScore.Play();
        }
    }

    public void playCleared() {
        if (SaveValue.Instance.SOUND) {
            cleared.volume = SaveValue.Instance.SoundVolume/4f;
            cleared.Play();
        }
    }

    public void playSuccess() {
        if (SaveValue.Instance.SOUND) {
            // The success sound plays at a third of SoundVolume, so 0.6 gives 0.2.
            success.volume = SaveValue.Instance.SoundVolume/3f;
            success.Play();
        }
    }
}
