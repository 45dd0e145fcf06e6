/*
 * Drives a GameObject's components from a single Update. On Awake, Cache finds every other
 * component on the same object that has a public Refresh(float) method and stores it with its
 * MethodInfo. Each frame, Refresh invokes them all by reflection with Time.deltaTime. All collects
 * the cached lists of every Updatable and can disable those Updatables so that the caller drives
 * the methods instead.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Updatable : MonoBehaviour
{
    private const string METHOD = "Refresh";

    private List<UpdatableMethod> components;

    /// <summary>
    /// Refresh is found by this signature, a single float parameter, so a parameterless Refresh()
    /// is ignored.
    /// </summary>
    private static Type[] signature = new Type[] { typeof(float) };

    public List<UpdatableMethod> Components
    {
        get { return components; }
    }
	
	private void Awake ()
    {
        // Caching happens only once, so components added later are not called.
        Cache();
	}
	
	private void Update ()
    {
         Refresh(components, Time.deltaTime);
	}

    private void Cache()
    {
        components = new List<UpdatableMethod>();
        
        Component[] comps = GetComponents<Component>();

        foreach (Component comp in comps)
        {
            if (comp != this && GetMethod(comp) != null)
            {
                UpdatableMethod updatableMethod = new UpdatableMethod();
                updatableMethod.component = comp;
                updatableMethod.method = GetMethod(comp);
                components.Add(updatableMethod);
            }
        }
    }

    public static void Refresh(List<UpdatableMethod> components, float deltaTime)
    {
        if (components.Count > 0)
        {
            // The argument array is built once per frame and shared by every call.
            object[] deltaTimParams = new object[] { deltaTime };

            foreach (UpdatableMethod comp in components)
            {
                // Components are called even when disabled. An exception thrown inside a Refresh
                // arrives wrapped in TargetInvocationException and stops the remaining calls.
                Call(comp, deltaTimParams);
            }
        }
    }

    public static List<UpdatableMethod> All()
    {
        return All(false);
    }

    public static List<UpdatableMethod> All(bool disable)
    {
        // FindObjectsOfType skips inactive objects, so their lists are not included.
        Updatable[] updatables = (Updatable[])GameObject.FindObjectsOfType(typeof(Updatable));

        List<UpdatableMethod> result = new List<UpdatableMethod>();
        foreach (Updatable item in updatables)
        {
            result.AddRange(item.Components);
            // With disable true, each Updatable found stops its own Update, leaving the caller to
            // pass the returned list to Refresh; All(false) re-enables them.
            item.enabled = !disable;
        }

        return result;
    }


    public static MethodInfo GetMethod(Component component)
    {
        // Returns null when the type has no public Refresh that takes exactly one float.
        return component.GetType().GetMethod(Updatable.METHOD, Updatable.signature);
    }

    public static void Call(UpdatableMethod component, float deltaTime)
    {
        // Allocates a new argument array on each call, unlike the array overload used by Refresh.
        component.method.Invoke(component.component, new object[] { deltaTime });
    }

    public static void Call(UpdatableMethod component, object[] args)
    {
        component.method.Invoke(component.component, args);
    }
}

public class UpdatableMethod
{
    public Component component;
    public MethodInfo method;
}
