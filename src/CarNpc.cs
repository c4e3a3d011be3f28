/*
 * Moves an NPC car each frame along one world axis picked by dir and destroys it once it leaves
 * view. Start finds the player car by name, and Update uses it for culling: grounded cars are
 * checked against the Global screen extents, and flying cars against a 30-unit radius around the
 * player. Cars whose name contains "Kill" may play a clip at start, and showBlood spawns an effect
 * at the car.
 */
using UnityEngine;

public class CarNpc : MonoBehaviour
{
    //行驶的方向 0 ： 前 1：后 2：左 3：右
    public int dir;
    //行驶速度
    public float speed = 5;
    GameObject player;
    public bool isFly = false;
    //保存音效名称
    string soundStr;
    // Start is called before the first frame update
    void Start()
    {

        player = GameObject.Find("Bmw740");
        // Random.Range with ints returns 0 to 99, so values 0 to 30 give the sound a 31 in 100
        // chance.
        if (gameObject.name.IndexOf("Kill") != -1 && Random.Range(0, 100) <= 30)
        {
            playSound();
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Multiplying by deltaTime keeps the speed frame-rate independent, so a speed of 5 moves 5
        // units per second; a dir outside 0 to 3 leaves the car still.
        switch (dir)
        {
            case 0:
                transform.position += Vector3.forward * speed * Time.deltaTime;
                break;
            case 1:
                transform.position += Vector3.back * speed * Time.deltaTime;
                break;
            case 2:
                transform.position += Vector3.left * speed * Time.deltaTime;
                break;
            case 3:
                transform.position += Vector3.right * speed * Time.deltaTime;
                break;
        }
        if (isFly == false)
        {
            checkOut();
        }
        else
        {
            checkFlyOut();
        }

    }

    //检测是否脱离视野
    private void checkFlyOut()
    {
        float distance = Vector3.Distance(transform.position, player.transform.position);
        if (distance >= 30)
        {
            removeMe();
        }
    }
    //检测是否脱离视野
    private void checkOut()
    {
        float z = 0;
        switch (dir)
        {
            case 0://向前行驶 
                z = Mathf.Abs(player.transform.position.z - transform.position.z);
                // The car is removed only once the player is ahead of it by at least screen_h;
                // with the player at z 100, the car at 80 and screen_h 15, the gap of 20 removes
                // it.
                if (player.transform.position.z > transform.position.z && z >= Global.screen_h)
                {
                    removeMe();
                }
                break;
            case 1://向后行驶
                z = Mathf.Abs(player.transform.position.z - transform.position.z);
                if (player.transform.position.z > transform.position.z && z >= Global.screen_h)
                {
                    removeMe();
                }
                break;
            case 2://向左行驶
                if (transform.position.x <= -Global.screen_w)
                {
                    removeMe();
                }
                break;
            case 3://向右行驶
                if (transform.position.x >= Global.screen_w)
                {
                    removeMe();
                }
                break;
        }
    }
    void removeMe()
    {
        Destroy(gameObject);
        Destroy(this);
    }

    //播放音效
    void playSound()
    {
        //只播放挨撞小车的音效
        AudioClip aud = Resources.Load("mindi") as AudioClip;
        PlayAudioClip(aud);
    }
    /// <summary>
    /// 方法：播放音效
    /// 1:要播放的音效
    /// </summary>
    public void PlayAudioClip(AudioClip clip)
    {
        if (clip == null)
        {
            return;
        }
        // An existing AudioSource is reused, so a later clip replaces the one playing.
        AudioSource audio = gameObject.GetComponent<AudioSource>();
        if (audio == null)
        {
            audio = gameObject.AddComponent<AudioSource>();
        }
        audio.clip = clip;
        audio.transform.position = transform.position;
        audio.Play();
    }

    public void showBlood(GameObject bom)
    {
        //产生效果，并放在撞击到的位置
        GameObject obj_boom = Instantiate(bom);
        // The effect is placed at height 5 and 5 units ahead of the car along z.
        obj_boom.transform.position = new Vector3(transform.position.x, 5, transform.position.z + 5);

        obj_boom.transform.localScale = new Vector3(10, 10, 10);
    }
}
