# Blender script written by DecMECMesh for one level of detail of a .mesh file.
# Run it in Blender (Scripting tab, or: blender --python THIS.py): each sub-mesh
# becomes a mesh object with its UV layers, a material named after its shader
# and one vertex group per bone index.
import json

import bpy

LOD = json.loads(r'''$JSON$''')

for number, sub in enumerate(LOD['subMeshes'], 1):
    name = '%s_%d' % (LOD['name'], number)
    mesh = bpy.data.meshes.new(name)
    mesh.from_pydata(sub['vertexes'], [], sub['indices'])
    mesh.update()

    for layer in ('Diffuse_UV', 'Normals_UV'):
        if sub[layer] is not None:
            uv = mesh.uv_layers.new(name=layer)
            for loop in mesh.loops:
                uv.data[loop.index].uv = sub[layer][loop.vertex_index]

    material = bpy.data.materials.get(sub['shader']) or bpy.data.materials.new(sub['shader'])
    mesh.materials.append(material)

    obj = bpy.data.objects.new(name, mesh)
    bpy.context.scene.collection.objects.link(obj)

    if sub['Bone_Indices'] is not None:
        weights = sub['Blend_Weights'] or [[1, 0, 0, 0]] * len(sub['Bone_Indices'])
        for vertex, (bones, blend) in enumerate(zip(sub['Bone_Indices'], weights)):
            for bone, weight in zip(bones, blend):
                if weight > 0:
                    group = obj.vertex_groups.get(str(bone)) or obj.vertex_groups.new(name=str(bone))
                    group.add([vertex], weight, 'ADD')
