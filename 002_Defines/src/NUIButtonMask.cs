using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// This button accepts a press only where the texture pixel under the pointer has alpha greater
/// than 0. It finds that pixel with a physics raycast against a BoxCollider sized to the texture.
/// </summary>
[RequireComponent(typeof(RawImage))]
[RequireComponent(typeof(BoxCollider))]
public class NUIButtonMask : Button
{

    public Camera _camera;

    protected override void Start()
    {
        base.Start();
        if (null == _camera)
        {
            // GameObject.Find returns null when nothing is named "UI Camera", and the GetComponent
            // call then throws.
            _camera = GameObject.Find("UI Camera").GetComponent<Camera>();
        }

        // 크기 조절
        Texture2D texture = (Texture2D)GetComponent<RawImage>().mainTexture;
        // The collider is the texture size in local units, so a 128×64 texture gives 128×64 at
        // any scale.
        float fX = texture.width;
        float fY = texture.height;
        BoxCollider coll = GetComponent<BoxCollider>();
        coll.size = new Vector3(fX, fY);

    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        // The ray comes from Input.mousePosition, not from eventData.
        Ray ray = _camera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
        {
            //히트된 게임 오브젝트가 없다면
            if (hit.collider == null)
                return;

            // The hit collider may belong to a different button than this one, and its texture is
            // the one sampled.
            Button button = hit.collider.GetComponent<Button>();
            if (null == button)
            {
                return;
            }

            // 크기 조절
            Texture2D texture = (Texture2D)button.GetComponent<RawImage>().mainTexture;
            float fX = texture.width;
            float fY = texture.height;
            BoxCollider coll = hit.collider.GetComponent<BoxCollider>();
            coll.size = new Vector3(fX, fY);

            Vector3 pos = hit.collider.transform.InverseTransformPoint(hit.point);//히트된 위치를 오브젝트의 로컬 좌표로 가지고 오고
            // 픽셀이 실제 맵핑된언더 피벗때문에 원점좌표에서 Texture 크기의 x,y 위치네ㅔ있다.
            pos.x += texture.width  * 0.5f;
            pos.y += texture.height * 0.5f;
            //raycast hit이 이미지인지 
            if (texture.GetPixel((int)(pos.x), (int)(pos.y)).a > 0)
            {//히트된 좌표의 픽셀이 알파가 0보다 크면 터치모션 허용
                base.OnPointerDown(eventData);
            }
        }
    }


}
