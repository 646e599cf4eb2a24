using UnityEngine;

/// <summary>
/// Leaves upgradeItem empty, so sausage buns keep whatever sprite and price the scene gives them.
/// </summary>
public class SausagesBun : Bun
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void upgradeItem()
    {

    }
}
