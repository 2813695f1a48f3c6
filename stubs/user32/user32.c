/* Stand-in for Windows' user32.dll under Mono: the two functions that TextBox.cs calls.
 * They run inside the Mono process and answer from Mono's own Windows Forms state, through
 * Mono's embedding API. Build: gcc -shared -fPIC $(pkg-config --cflags mono-2) -o libuser32.so user32.c */
#include <stdint.h>
#include <mono/jit/jit.h>
#include <mono/metadata/assembly.h>
#include <mono/metadata/object.h>

#define EM_GETSEL 0xB0
#define EM_LINEINDEX 0xBB
#define EM_LINEFROMCHAR 0xC9

static MonoClass *forms_class(const char *name)
{
	return mono_class_from_name(mono_image_loaded("System.Windows.Forms"), "System.Windows.Forms", name);
}

static MonoObject *get(MonoObject *obj, const char *name)
{
	MonoProperty *prop = mono_class_get_property_from_name(mono_object_get_class(obj), name);
	return mono_property_get_value(prop, obj, NULL, NULL);
}

/* wParam is taken as -1, as TextBox.cs sends it: the line that holds the selection's start;
 * for EM_GETSEL it points at the int that receives the selection's start. */
intptr_t SendMessage(void *hWnd, int Msg, intptr_t wParam, int lParam)
{
	void *args[] = { &hWnd };
	MonoMethod *from_handle = mono_class_get_method_from_name(forms_class("Control"), "FromHandle", 1);
	MonoObject *box = mono_runtime_invoke(from_handle, NULL, args, NULL);
	MonoString *text = (MonoString *)get(box, "Text");
	mono_unichar2 *chars = mono_string_chars(text);
	int start = *(int *)mono_object_unbox(get(box, "SelectionStart"));
	int length = *(int *)mono_object_unbox(get(box, "SelectionLength"));
	int line = 0, line_start = 0;

	for (int i = 0; i < start && i < mono_string_length(text); i++)
		if (chars[i] == '\n') {
			line++;
			line_start = i + 1;
		}
	switch (Msg) {
	case EM_GETSEL:
		*(int *)wParam = start;
		return (start & 0xFFFF) | ((start + length) << 16);
	case EM_LINEFROMCHAR: return line;
	case EM_LINEINDEX: return line_start;
	}
	return 0;
}

/* The caret in client pixels, as Mono's X11 driver placed it. */
int GetCaretPos(int *pt)
{
	MonoClassField *caret = mono_class_get_field_from_name(forms_class("XplatUIX11"), "Caret");
	MonoObject *value = mono_field_get_value_object(mono_domain_get(), caret, NULL);
	MonoClass *caret_class = mono_object_get_class(value);

	mono_field_get_value(value, mono_class_get_field_from_name(caret_class, "X"), &pt[0]);
	mono_field_get_value(value, mono_class_get_field_from_name(caret_class, "Y"), &pt[1]);
	return 1;
}
