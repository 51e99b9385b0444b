// Plays the Unity engine's part: builds the scenes out of the scripts in src/, as the editor's
// would, and runs the frames, pressing the keys and buttons given as SECONDS:NAME.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static GameObject At(string name, float x)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, 0);
        return o;
    }

    // The button sound and Escape, which every screen has
    static GameObject Screen(GameObject o)
    {
        o.AddComponent<Audio>().soundPlayer = o.AddComponent<AudioSource>();
        o.AddComponent<Quit>();
        return o;
    }

    public static void Main(string[] args)
    {
        SceneManager.scenes["Intro"] = () =>
        {
            var box = At("Box", 0);
            box.AddComponent<Rigidbody2D>();
            box.AddComponent<Intro>();
            return new[] { box, Screen(At("Buttons", 0)) };
        };
        // The parry appears one unit in front of the player, the fireball one in front of the enemy
        SceneManager.scenes["Minigame"] = () =>
        {
            var player = At("Player", -5);
            player.tag = "Player";
            player.AddComponent<SpriteRenderer>();
            player.AddComponent<Animator>();
            player.AddComponent<BoxCollider2D>();
            var parry = At("Parry", 0);
            parry.AddComponent<Animator>();
            parry.AddComponent<BoxCollider2D>();
            var parrying = player.AddComponent<Player>();
            parrying.particlesPrefab = At("Particles", 0);
            parrying.playerOffset = player.transform;
            parrying.parryPrefab = parry.AddComponent<parryEffect>();
            parrying.LaunchOffset = At("", -4).transform;
            var fireball = At("Fireball", 0);
            fireball.tag = "Projectile";
            fireball.AddComponent<BoxCollider2D>();
            var enemy = At("Enemy", 5);
            var throwing = enemy.AddComponent<Enemy>();
            throwing.ProjectilePrefab = fireball.AddComponent<Projectile>();
            throwing.LaunchOffset = At("", 4).transform;
            var timer = At("Timer", 0);
            timer.AddComponent<Countdown>().timerText = timer.AddComponent<Text>();
            timer.AddComponent<Quit>();
            // Parry, Fireball, Particles and both launch points stay out of the scene, so they
            // never update or collide; they serve only as prefabs and positions.
            return new[] { player, enemy, timer };
        };
        foreach (var name in new[] { "Win", "Lose" })
        {
            // Each foreach pass has its own name variable, so each lambda builds its own end
            // scene.
            SceneManager.scenes[name] = () =>
            {
                var end = Screen(At(name, 0));
                end.AddComponent<Restart>();
                return new[] { end };
            };
        }

        // Engine state is static and the tests call Main again and again in one process, so every
        // run resets it.
        Time.frameCount = 0;
        Application.quit = false;
        Engine.objects.Clear();
        // This only sets the next scene, so the first frame runs empty and Intro appears at its
        // end, at 0.00.
        SceneManager.LoadScene("Intro");
        var presses = args.Select(a => a.Split(':')).Select(p => (at: float.Parse(p[0]), name: p[1])).ToList();
        while (!Application.quit && Time.time < 30)
        {
            // Copied so presses can be removed while looping; a press fires in the first frame at
            // or after its time, e.g. 0.5 in frame 30.
            foreach (var press in presses.Where(p => p.at <= Time.time).ToList())
            {
                presses.Remove(press);
                if (Enum.TryParse(press.name, out KeyCode key))
                {
                    Input.held.Add(key);
                }
                else // a button's click calls its method on the scene's scripts
                {
                    foreach (var script in Engine.objects.SelectMany(o => o.components))
                    {
                        // GetMethod finds public methods only and throws on an overloaded name;
                        // every script that has the method runs it, without arguments.
                        script.GetType().GetMethod(press.name)?.Invoke(script, null);
                    }
                }
            }
            Engine.Frame();
            Input.held.Clear();
            // frameCount is already advanced here, so this prints once a second, stamped 1.00,
            // 2.00 and so on.
            if (Time.frameCount % 60 == 0)
            {
                // What shows: every object but a hidden sprite, and the texts
                Engine.Log(string.Join(", ", Engine.objects.Where(o => o.GetComponent<SpriteRenderer>()?.enabled != false)
                    .Select(o => $"{o.name} ({o.transform.position.x:0.00}, {o.transform.position.y:0.00}) {o.GetComponent<Text>()?.text}".TrimEnd())));
            }
        }
    }
}
