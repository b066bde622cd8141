// Does the host's part that Unity plays: creates a GameObject, adds the named component, sets its
// public fields as the Inspector would, calls Build() and prints the meshes it made.
//   dotnet run --project example -- SOLRABEXBox Width=2 Height=3
// With no component named, every component is built with its default fields.
using System;
using System.Globalization;
using System.Linq;
using SOLRABEX.Core;
using UnityEngine;

var components = typeof(IPrimitive).Assembly.GetTypes()
    .Where(t => t.IsClass && typeof(IPrimitive).IsAssignableFrom(t)).OrderBy(t => t.Name).ToArray();
var types = args.Length > 0 ? components.Where(t => t.Name == args[0]).ToArray() : components;
if (types.Length == 0)
{
    Console.Error.WriteLine($"no component {args[0]}");
    return 1;
}

foreach (Type type in types)
{
    var go = new GameObject(type.Name);
    Component component = go.AddComponent(type);
    foreach (string setting in args.Skip(1))
    {
        string[] pair = setting.Split('=', 2);
        var field = type.GetField(pair[0]);
        if (field == null || pair.Length < 2)
        {
            Console.Error.WriteLine($"{type.Name} has no field {pair[0]}; give settings as Name=value");
            return 1;
        }
        field.SetValue(component, field.FieldType.IsEnum
            ? Enum.Parse(field.FieldType, pair[1], true)
            : Convert.ChangeType(pair[1], field.FieldType, CultureInfo.InvariantCulture));
    }
    ((IPrimitive)component).Build();

    Print(go.name, go.GetComponent<MeshFilter>().sharedMesh);
    foreach (Transform child in go.transform)
        Print("  " + child.gameObject.name, child.GetComponent<MeshFilter>().sharedMesh);
}
return 0;

static void Print(string name, Mesh mesh)
{
    if (mesh == null)
    {
        Console.WriteLine($"{name}: no mesh");
        return;
    }
    Vector3[] v = mesh.vertices;
    string corner(Func<Vector3, float> axis, bool max) =>
        (v.Length == 0 ? 0 : max ? v.Max(axis) : v.Min(axis)).ToString("0.###", CultureInfo.InvariantCulture);
    Console.WriteLine($"{name}: {v.Length} vertices, {mesh.triangles.Length / 3} triangles, {mesh.subMeshCount} submeshes, " +
        $"min ({corner(p => p.x, false)}, {corner(p => p.y, false)}, {corner(p => p.z, false)}) " +
        $"max ({corner(p => p.x, true)}, {corner(p => p.y, true)}, {corner(p => p.z, true)})");
}
