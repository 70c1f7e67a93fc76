/*
 * Runs the helper methods of TWTools and MouseOrbit against the stub engine and checks the
 * results. The tests cover turning a subtree on and off, adding a child with or without a prefab,
 * when a destroy takes effect in play and editor modes, and clamping an angle. Each test builds
 * its own objects in the shared static scene.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HelperTests
{
    [Fact]
    public void SetActiveTrueActivatesTheSubtreeUnlessAChildIsActive()
    {
        GameObject root = new GameObject();
        GameObject child = TWTools.AddChild(root);
        GameObject grandchild = TWTools.AddChild(child);
        root.SetActive(false);
        child.SetActive(false);
        grandchild.SetActive(false);

        // Root, child and grandchild all start inactive, and a single call on the root is expected
        // to turn all three on.
        TWTools.SetActive(root, true);
        Assert.True(root.activeSelf && child.activeSelf && grandchild.activeSelf);

        GameObject second = TWTools.AddChild(root);
        root.SetActive(false);
        second.SetActive(false);
        // The child is still active from the first call here, so only the root is expected to come
        // on, and the newly added inactive child stays off.
        TWTools.SetActive(root, true);
        Assert.False(second.activeSelf);

        // Turning off is expected to change only the root; its children keep activeSelf true.
        TWTools.SetActive(root, false);
        Assert.False(root.activeSelf);
        Assert.True(child.activeSelf);
    }

    [Fact]
    public void AddChildResetsTheLocalTransformAndTakesTheParentsLayer()
    {
        GameObject parent = new GameObject();
        parent.layer = 5;
        GameObject prefab = new GameObject("prefab");
        prefab.transform.localPosition = new Vector3(1f, 2f, 3f);
        prefab.transform.localScale = new Vector3(2f, 2f, 2f);
        prefab.AddComponent<Rigidbody>();
        // The prefab gets a child so that the child count checked on the copy shows the whole
        // hierarchy is copied.
        TWTools.AddChild(prefab);

        GameObject plain = TWTools.AddChild(parent);
        GameObject copy = TWTools.AddChild(parent, prefab);

        Assert.Same(parent.transform, plain.transform.parent);
        Assert.Equal(5, plain.layer);
        Assert.Same(parent.transform, copy.transform.parent);
        Assert.NotSame(prefab, copy);
        Assert.Equal(5, copy.layer);
        // The copy is expected to have its local position reset to zero and its scale to one,
        // while the prefab keeps its own values (z stays 3).
        Assert.Equal(0f, copy.transform.localPosition.x);
        Assert.Equal(1f, copy.transform.localScale.x);
        Assert.NotNull(copy.GetComponent<Rigidbody>());
        Assert.Equal(1, copy.transform.GetChildCount());
        Assert.Equal(3f, prefab.transform.localPosition.z);
    }

    [Fact]
    public void DestroyIsDeferredWhilePlayingAndDestroyImmediateOnlyInTheEditor()
    {
        GameObject played = new GameObject(), stopped = new GameObject(), editor = new GameObject(), player = new GameObject();
        Application.isPlaying = true;
        Application.isEditor = false;
        // In play mode outside the editor, both calls are deferred: the objects still test true
        // until EndFrame runs the queued destroys.
        TWTools.Destroy(played);
        TWTools.DestroyImmediate(player);
        Assert.True(played && player);
        Object.EndFrame();
        Assert.False(played || player);

        // Inside the editor the immediate destroy takes effect at once, and once play stops a
        // plain Destroy does too.
        Application.isEditor = true;
        TWTools.DestroyImmediate(editor);
        Assert.False(editor);
        Application.isPlaying = false;
        TWTools.Destroy(stopped);
        Assert.False(stopped);
        Application.isEditor = false;
    }

    [Fact]
    public void ClampAngleBringsAnAngleOneTurnTowardsRangeThenClamps()
    {
        // The expected values fit a shift of one turn only beyond ±360: -400 becomes -40 and
        // clamps to -20, 370 becomes 10, and 200 is left as it is and clamps to 80.
        Assert.Equal(-20f, MouseOrbit.ClampAngle(-400f, -20f, 80f));
        Assert.Equal(10f, MouseOrbit.ClampAngle(370f, -20f, 80f));
        Assert.Equal(80f, MouseOrbit.ClampAngle(200f, -20f, 80f));
    }
}
