namespace Cross.Android
{
/// <summary>
/// The drawable members carry the numbers of the Android.R.drawable entries their comments name, in
/// the platform's lowercase spelling. Every value is written out, so member order has no meaning
/// and does not follow value order: button_onoff_indicator_on is 17301517 yet is listed after
/// button_onoff_indicator_off at 17301518. Apart from none at 0, every value lies between 17301504
/// and 17301683, which fits the default int underlying type. A changed value no longer matches the
/// entry its comment names.
/// </summary>
public static class R
{
/// <summary>
/// Declaration of R.drawable
/// </summary>
public enum drawable
{
	/// <summary>
	/// Android.R.drawable.none
	/// </summary>
	none = 0,
	/// <summary>
	/// Android.R.drawable.alert_dark_frame
	/// </summary>
	alert_dark_frame = 17301504,
	/// <summary>
	/// Android.R.drawable.alert_light_frame
	/// </summary>
	alert_light_frame = 17301505,
	/// <summary>
	/// Android.R.drawable.arrow_down_float
	/// </summary>
	arrow_down_float = 17301506,
	/// <summary>
	/// Android.R.drawable.arrow_up_float
	/// </summary>
	arrow_up_float = 17301507,
	/// <summary>
	/// Android.R.drawable.bottom_bar
	/// </summary>
	bottom_bar = 17301658,
	/// <summary>
	/// Android.R.drawable.btn_default
	/// </summary>
	btn_default = 17301508,
	/// <summary>
	/// Android.R.drawable.btn_default_small
	/// </summary>
	btn_default_small = 17301509,
	/// <summary>
	/// Android.R.drawable.btn_dialog
	/// </summary>
	btn_dialog = 17301527,
	/// <summary>
	/// Android.R.drawable.btn_dropdown
	/// </summary>
	btn_dropdown = 17301510,
	/// <summary>
	/// Android.R.drawable.btn_minus
	/// </summary>
	btn_minus = 17301511,
	/// <summary>
	/// Android.R.drawable.btn_plus
	/// </summary>
	btn_plus = 17301512,
	/// <summary>
	/// Android.R.drawable.btn_radio
	/// </summary>
	btn_radio = 17301513,
	/// <summary>
	/// Android.R.drawable.btn_star
	/// </summary>
	btn_star = 17301514,
	/// <summary>
	/// Android.R.drawable.btn_star_big_off
	/// </summary>
	btn_star_big_off = 17301515,
	/// <summary>
	/// Android.R.drawable.btn_star_big_on
	/// </summary>
	btn_star_big_on = 17301516,
	/// <summary>
	/// Android.R.drawable.button_onoff_indicator_off
	/// </summary>
	button_onoff_indicator_off = 17301518,
	/// <summary>
	/// Android.R.drawable.button_onoff_indicator_on
	/// </summary>
	button_onoff_indicator_on = 17301517,
	/// <summary>
	/// Android.R.drawable.checkbox_off_background
	/// </summary>
	checkbox_off_background = 17301519,
	/// <summary>
	/// Android.R.drawable.checkbox_on_background
	/// </summary>
	checkbox_on_background = 17301520,
	/// <summary>
	/// Android.R.drawable.dark_header
	/// </summary>
	dark_header = 17301669,
	/// <summary>
	/// Android.R.drawable.dialog_frame
	/// </summary>
	dialog_frame = 17301521,
	/// <summary>
	/// Android.R.drawable.dialog_holo_dark_frame
	/// </summary>
	dialog_holo_dark_frame = 17301682,
	/// <summary>
	/// Android.R.drawable.dialog_holo_light_frame
	/// </summary>
	dialog_holo_light_frame = 17301683,
	/// <summary>
	/// Android.R.drawable.divider_horizontal_bright
	/// </summary>
	divider_horizontal_bright = 17301522,
	/// <summary>
	/// Android.R.drawable.divider_horizontal_dark
	/// </summary>
	divider_horizontal_dark = 17301524,
	/// <summary>
	/// Android.R.drawable.divider_horizontal_dim_dark
	/// </summary>
	divider_horizontal_dim_dark = 17301525,
	/// <summary>
	/// Android.R.drawable.divider_horizontal_textfield
	/// </summary>
	divider_horizontal_textfield = 17301523,
	/// <summary>
	/// Android.R.drawable.edit_text
	/// </summary>
	edit_text = 17301526,
	/// <summary>
	/// Android.R.drawable.editbox_background
	/// </summary>
	editbox_background = 17301528,
	/// <summary>
	/// Android.R.drawable.editbox_background_normal
	/// </summary>
	editbox_background_normal = 17301529,
	/// <summary>
	/// Android.R.drawable.editbox_dropdown_dark_frame
	/// </summary>
	editbox_dropdown_dark_frame = 17301530,
	/// <summary>
	/// Android.R.drawable.editbox_dropdown_light_frame
	/// </summary>
	editbox_dropdown_light_frame = 17301531,
	/// <summary>
	/// Android.R.drawable.gallery_thumb
	/// </summary>
	gallery_thumb = 17301532,
	/// <summary>
	/// Android.R.drawable.ic_btn_speak_now
	/// </summary>
	ic_btn_speak_now = 17301668,
	/// <summary>
	/// Android.R.drawable.ic_delete
	/// </summary>
	ic_delete = 17301533,
	/// <summary>
	/// Android.R.drawable.ic_dialog_alert
	/// </summary>
	ic_dialog_alert = 17301543,
	/// <summary>
	/// Android.R.drawable.ic_dialog_dialer
	/// </summary>
	ic_dialog_dialer = 17301544,
	/// <summary>
	/// Android.R.drawable.ic_dialog_email
	/// </summary>
	ic_dialog_email = 17301545,
	/// <summary>
	/// Android.R.drawable.ic_dialog_info
	/// </summary>
	ic_dialog_info = 17301659,
	/// <summary>
	/// Android.R.drawable.ic_dialog_map
	/// </summary>
	ic_dialog_map = 17301546,
	/// <summary>
	/// Android.R.drawable.ic_input_add
	/// </summary>
	ic_input_add = 17301547,
	/// <summary>
	/// Android.R.drawable.ic_input_delete
	/// </summary>
	ic_input_delete = 17301548,
	/// <summary>
	/// Android.R.drawable.ic_input_get
	/// </summary>
	ic_input_get = 17301549,
	/// <summary>
	/// Android.R.drawable.ic_lock_idle_alarm
	/// </summary>
	ic_lock_idle_alarm = 17301550,
	/// <summary>
	/// Android.R.drawable.ic_lock_idle_charging
	/// </summary>
	ic_lock_idle_charging = 17301534,
	/// <summary>
	/// Android.R.drawable.ic_lock_idle_lock
	/// </summary>
	ic_lock_idle_lock = 17301535,
	/// <summary>
	/// Android.R.drawable.ic_lock_idle_low_battery
	/// </summary>
	ic_lock_idle_low_battery = 17301536,
	/// <summary>
	/// Android.R.drawable.ic_lock_lock
	/// </summary>
	ic_lock_lock = 17301551,
	/// <summary>
	/// Android.R.drawable.ic_lock_power_off
	/// </summary>
	ic_lock_power_off = 17301552,
	/// <summary>
	/// Android.R.drawable.ic_lock_silent_mode
	/// </summary>
	ic_lock_silent_mode = 17301553,
	/// <summary>
	/// Android.R.drawable.ic_lock_silent_mode_off
	/// </summary>
	ic_lock_silent_mode_off = 17301554,
	/// <summary>
	/// Android.R.drawable.ic_media_ff
	/// </summary>
	ic_media_ff = 17301537,
	/// <summary>
	/// Android.R.drawable.ic_media_next
	/// </summary>
	ic_media_next = 17301538,
	/// <summary>
	/// Android.R.drawable.ic_media_pause
	/// </summary>
	ic_media_pause = 17301539,
	/// <summary>
	/// Android.R.drawable.ic_media_play
	/// </summary>
	ic_media_play = 17301540,
	/// <summary>
	/// Android.R.drawable.ic_media_previous
	/// </summary>
	ic_media_previous = 17301541,
	/// <summary>
	/// Android.R.drawable.ic_media_rew
	/// </summary>
	ic_media_rew = 17301542,
	/// <summary>
	/// Android.R.drawable.ic_menu_add
	/// </summary>
	ic_menu_add = 17301555,
	/// <summary>
	/// Android.R.drawable.ic_menu_agenda
	/// </summary>
	ic_menu_agenda = 17301556,
	/// <summary>
	/// Android.R.drawable.ic_menu_always_landscape_portrait
	/// </summary>
	ic_menu_always_landscape_portrait = 17301557,
	/// <summary>
	/// Android.R.drawable.ic_menu_call
	/// </summary>
	ic_menu_call = 17301558,
	/// <summary>
	/// Android.R.drawable.ic_menu_camera
	/// </summary>
	ic_menu_camera = 17301559,
	/// <summary>
	/// Android.R.drawable.ic_menu_close_clear_cancel
	/// </summary>
	ic_menu_close_clear_cancel = 17301560,
	/// <summary>
	/// Android.R.drawable.ic_menu_compass
	/// </summary>
	ic_menu_compass = 17301561,
	/// <summary>
	/// Android.R.drawable.ic_menu_crop
	/// </summary>
	ic_menu_crop = 17301562,
	/// <summary>
	/// Android.R.drawable.ic_menu_day
	/// </summary>
	ic_menu_day = 17301563,
	/// <summary>
	/// Android.R.drawable.ic_menu_delete
	/// </summary>
	ic_menu_delete = 17301564,
	/// <summary>
	/// Android.R.drawable.ic_menu_directions
	/// </summary>
	ic_menu_directions = 17301565,
	/// <summary>
	/// Android.R.drawable.ic_menu_edit
	/// </summary>
	ic_menu_edit = 17301566,
	/// <summary>
	/// Android.R.drawable.ic_menu_gallery
	/// </summary>
	ic_menu_gallery = 17301567,
	/// <summary>
	/// Android.R.drawable.ic_menu_help
	/// </summary>
	ic_menu_help = 17301568,
	/// <summary>
	/// Android.R.drawable.ic_menu_info_details
	/// </summary>
	ic_menu_info_details = 17301569,
	/// <summary>
	/// Android.R.drawable.ic_menu_manage
	/// </summary>
	ic_menu_manage = 17301570,
	/// <summary>
	/// Android.R.drawable.ic_menu_mapmode
	/// </summary>
	ic_menu_mapmode = 17301571,
	/// <summary>
	/// Android.R.drawable.ic_menu_month
	/// </summary>
	ic_menu_month = 17301572,
	/// <summary>
	/// Android.R.drawable.ic_menu_more
	/// </summary>
	ic_menu_more = 17301573,
	/// <summary>
	/// Android.R.drawable.ic_menu_my_calendar
	/// </summary>
	ic_menu_my_calendar = 17301574,
	/// <summary>
	/// Android.R.drawable.ic_menu_mylocation
	/// </summary>
	ic_menu_mylocation = 17301575,
	/// <summary>
	/// Android.R.drawable.ic_menu_myplaces
	/// </summary>
	ic_menu_myplaces = 17301576,
	/// <summary>
	/// Android.R.drawable.ic_menu_preferences
	/// </summary>
	ic_menu_preferences = 17301577,
	/// <summary>
	/// Android.R.drawable.ic_menu_recent_history
	/// </summary>
	ic_menu_recent_history = 17301578,
	/// <summary>
	/// Android.R.drawable.ic_menu_report_image
	/// </summary>
	ic_menu_report_image = 17301579,
	/// <summary>
	/// Android.R.drawable.ic_menu_revert
	/// </summary>
	ic_menu_revert = 17301580,
	/// <summary>
	/// Android.R.drawable.ic_menu_rotate
	/// </summary>
	ic_menu_rotate = 17301581,
	/// <summary>
	/// Android.R.drawable.ic_menu_save
	/// </summary>
	ic_menu_save = 17301582,
	/// <summary>
	/// Android.R.drawable.ic_menu_search
	/// </summary>
	ic_menu_search = 17301583,
	/// <summary>
	/// Android.R.drawable.ic_menu_send
	/// </summary>
	ic_menu_send = 17301584,
	/// <summary>
	/// Android.R.drawable.ic_menu_set_as
	/// </summary>
	ic_menu_set_as = 17301585,
	/// <summary>
	/// Android.R.drawable.ic_menu_share
	/// </summary>
	ic_menu_share = 17301586,
	/// <summary>
	/// Android.R.drawable.ic_menu_slideshow
	/// </summary>
	ic_menu_slideshow = 17301587,
	/// <summary>
	/// Android.R.drawable.ic_menu_sort_alphabetically
	/// </summary>
	ic_menu_sort_alphabetically = 17301660,
	/// <summary>
	/// Android.R.drawable.ic_menu_sort_by_size
	/// </summary>
	ic_menu_sort_by_size = 17301661,
	/// <summary>
	/// Android.R.drawable.ic_menu_today
	/// </summary>
	ic_menu_today = 17301588,
	/// <summary>
	/// Android.R.drawable.ic_menu_upload
	/// </summary>
	ic_menu_upload = 17301589,
	/// <summary>
	/// Android.R.drawable.ic_menu_upload_you_tube
	/// </summary>
	ic_menu_upload_you_tube = 17301590,
	/// <summary>
	/// Android.R.drawable.ic_menu_view
	/// </summary>
	ic_menu_view = 17301591,
	/// <summary>
	/// Android.R.drawable.ic_menu_week
	/// </summary>
	ic_menu_week = 17301592,
	/// <summary>
	/// Android.R.drawable.ic_menu_zoom
	/// </summary>
	ic_menu_zoom = 17301593,
	/// <summary>
	/// Android.R.drawable.ic_notification_clear_all
	/// </summary>
	ic_notification_clear_all = 17301594,
	/// <summary>
	/// Android.R.drawable.ic_notification_overlay
	/// </summary>
	ic_notification_overlay = 17301595,
	/// <summary>
	/// Android.R.drawable.ic_partial_secure
	/// </summary>
	ic_partial_secure = 17301596,
	/// <summary>
	/// Android.R.drawable.ic_popup_disk_full
	/// </summary>
	ic_popup_disk_full = 17301597,
	/// <summary>
	/// Android.R.drawable.ic_popup_reminder
	/// </summary>
	ic_popup_reminder = 17301598,
	/// <summary>
	/// Android.R.drawable.ic_popup_sync
	/// </summary>
	ic_popup_sync = 17301599,
	/// <summary>
	/// Android.R.drawable.ic_search_category_default
	/// </summary>
	ic_search_category_default = 17301600,
	/// <summary>
	/// Android.R.drawable.ic_secure
	/// </summary>
	ic_secure = 17301601,
	/// <summary>
	/// Android.R.drawable.list_selector_background
	/// </summary>
	list_selector_background = 17301602,
	/// <summary>
	/// Android.R.drawable.menu_frame
	/// </summary>
	menu_frame = 17301603,
	/// <summary>
	/// Android.R.drawable.menu_full_frame
	/// </summary>
	menu_full_frame = 17301604,
	/// <summary>
	/// Android.R.drawable.menuitem_background
	/// </summary>
	menuitem_background = 17301605,
	/// <summary>
	/// Android.R.drawable.picture_frame
	/// </summary>
	picture_frame = 17301606,
	/// <summary>
	/// Android.R.drawable.presence_audio_away
	/// </summary>
	presence_audio_away = 17301679,
	/// <summary>
	/// Android.R.drawable.presence_audio_busy
	/// </summary>
	presence_audio_busy = 17301680,
	/// <summary>
	/// Android.R.drawable.presence_audio_online
	/// </summary>
	presence_audio_online = 17301681,
	/// <summary>
	/// Android.R.drawable.presence_away
	/// </summary>
	presence_away = 17301607,
	/// <summary>
	/// Android.R.drawable.presence_busy
	/// </summary>
	presence_busy = 17301608,
	/// <summary>
	/// Android.R.drawable.presence_invisible
	/// </summary>
	presence_invisible = 17301609,
	/// <summary>
	/// Android.R.drawable.presence_offline
	/// </summary>
	presence_offline = 17301610,
	/// <summary>
	/// Android.R.drawable.presence_online
	/// </summary>
	presence_online = 17301611,
	/// <summary>
	/// Android.R.drawable.presence_video_away
	/// </summary>
	presence_video_away = 17301676,
	/// <summary>
	/// Android.R.drawable.presence_video_busy
	/// </summary>
	presence_video_busy = 17301677,
	/// <summary>
	/// Android.R.drawable.presence_video_online
	/// </summary>
	presence_video_online = 17301678,
	/// <summary>
	/// Android.R.drawable.progress_horizontal
	/// </summary>
	progress_horizontal = 17301612,
	/// <summary>
	/// Android.R.drawable.progress_indeterminate_horizontal
	/// </summary>
	progress_indeterminate_horizontal = 17301613,
	/// <summary>
	/// Android.R.drawable.radiobutton_off_background
	/// </summary>
	radiobutton_off_background = 17301614,
	/// <summary>
	/// Android.R.drawable.radiobutton_on_background
	/// </summary>
	radiobutton_on_background = 17301615,
	/// <summary>
	/// Android.R.drawable.screen_background_dark
	/// </summary>
	screen_background_dark = 17301656,
	/// <summary>
	/// Android.R.drawable.screen_background_dark_transparent
	/// </summary>
	screen_background_dark_transparent = 17301673,
	/// <summary>
	/// Android.R.drawable.screen_background_light
	/// </summary>
	screen_background_light = 17301657,
	/// <summary>
	/// Android.R.drawable.screen_background_light_transparent
	/// </summary>
	screen_background_light_transparent = 17301674,
	/// <summary>
	/// Android.R.drawable.spinner_background
	/// </summary>
	spinner_background = 17301616,
	/// <summary>
	/// Android.R.drawable.spinner_dropdown_background
	/// </summary>
	spinner_dropdown_background = 17301617,
	/// <summary>
	/// Android.R.drawable.star_big_off
	/// </summary>
	star_big_off = 17301619,
	/// <summary>
	/// Android.R.drawable.star_big_on
	/// </summary>
	star_big_on = 17301618,
	/// <summary>
	/// Android.R.drawable.star_off
	/// </summary>
	star_off = 17301621,
	/// <summary>
	/// Android.R.drawable.star_on
	/// </summary>
	star_on = 17301620,
	/// <summary>
	/// Android.R.drawable.stat_notify_call_mute
	/// </summary>
	stat_notify_call_mute = 17301622,
	/// <summary>
	/// Android.R.drawable.stat_notify_chat
	/// </summary>
	stat_notify_chat = 17301623,
	/// <summary>
	/// Android.R.drawable.stat_notify_error
	/// </summary>
	stat_notify_error = 17301624,
	/// <summary>
	/// Android.R.drawable.stat_notify_missed_call
	/// </summary>
	stat_notify_missed_call = 17301631,
	/// <summary>
	/// Android.R.drawable.stat_notify_more
	/// </summary>
	stat_notify_more = 17301625,
	/// <summary>
	/// Android.R.drawable.stat_notify_sdcard
	/// </summary>
	stat_notify_sdcard = 17301626,
	/// <summary>
	/// Android.R.drawable.stat_notify_sdcard_prepare
	/// </summary>
	stat_notify_sdcard_prepare = 17301675,
	/// <summary>
	/// Android.R.drawable.stat_notify_sdcard_usb
	/// </summary>
	stat_notify_sdcard_usb = 17301627,
	/// <summary>
	/// Android.R.drawable.stat_notify_sync
	/// </summary>
	stat_notify_sync = 17301628,
	/// <summary>
	/// Android.R.drawable.stat_notify_sync_noanim
	/// </summary>
	stat_notify_sync_noanim = 17301629,
	/// <summary>
	/// Android.R.drawable.stat_notify_voicemail
	/// </summary>
	stat_notify_voicemail = 17301630,
	/// <summary>
	/// Android.R.drawable.stat_sys_data_bluetooth
	/// </summary>
	stat_sys_data_bluetooth = 17301632,
	/// <summary>
	/// Android.R.drawable.stat_sys_download
	/// </summary>
	stat_sys_download = 17301633,
	/// <summary>
	/// Android.R.drawable.stat_sys_download_done
	/// </summary>
	stat_sys_download_done = 17301634,
	/// <summary>
	/// Android.R.drawable.stat_sys_headset
	/// </summary>
	stat_sys_headset = 17301635,
	/// <summary>
	/// Android.R.drawable.stat_sys_phone_call
	/// </summary>
	stat_sys_phone_call = 17301636,
	/// <summary>
	/// Android.R.drawable.stat_sys_phone_call_forward
	/// </summary>
	stat_sys_phone_call_forward = 17301637,
	/// <summary>
	/// Android.R.drawable.stat_sys_phone_call_on_hold
	/// </summary>
	stat_sys_phone_call_on_hold = 17301638,
	/// <summary>
	/// Android.R.drawable.stat_sys_speakerphone
	/// </summary>
	stat_sys_speakerphone = 17301639,
	/// <summary>
	/// Android.R.drawable.stat_sys_upload
	/// </summary>
	stat_sys_upload = 17301640,
	/// <summary>
	/// Android.R.drawable.stat_sys_upload_done
	/// </summary>
	stat_sys_upload_done = 17301641,
	/// <summary>
	/// Android.R.drawable.stat_sys_vp_phone_call
	/// </summary>
	stat_sys_vp_phone_call = 17301671,
	/// <summary>
	/// Android.R.drawable.stat_sys_vp_phone_call_on_hold
	/// </summary>
	stat_sys_vp_phone_call_on_hold = 17301672,
	/// <summary>
	/// Android.R.drawable.stat_sys_warning
	/// </summary>
	stat_sys_warning = 17301642,
	/// <summary>
	/// Android.R.drawable.status_bar_item_app_background
	/// </summary>
	status_bar_item_app_background = 17301643,
	/// <summary>
	/// Android.R.drawable.status_bar_item_background
	/// </summary>
	status_bar_item_background = 17301644,
	/// <summary>
	/// Android.R.drawable.sym_action_call
	/// </summary>
	sym_action_call = 17301645,
	/// <summary>
	/// Android.R.drawable.sym_action_chat
	/// </summary>
	sym_action_chat = 17301646,
	/// <summary>
	/// Android.R.drawable.sym_action_email
	/// </summary>
	sym_action_email = 17301647,
	/// <summary>
	/// Android.R.drawable.sym_call_incoming
	/// </summary>
	sym_call_incoming = 17301648,
	/// <summary>
	/// Android.R.drawable.sym_call_missed
	/// </summary>
	sym_call_missed = 17301649,
	/// <summary>
	/// Android.R.drawable.sym_call_outgoing
	/// </summary>
	sym_call_outgoing = 17301650,
	/// <summary>
	/// Android.R.drawable.sym_contact_card
	/// </summary>
	sym_contact_card = 17301652,
	/// <summary>
	/// Android.R.drawable.sym_def_app_icon
	/// </summary>
	sym_def_app_icon = 17301651,
	/// <summary>
	/// Android.R.drawable.title_bar
	/// </summary>
	title_bar = 17301653,
	/// <summary>
	/// Android.R.drawable.title_bar_tall
	/// </summary>
	title_bar_tall = 17301670,
	/// <summary>
	/// Android.R.drawable.toast_frame
	/// </summary>
	toast_frame = 17301654,
	/// <summary>
	/// Android.R.drawable.zoom_plate
	/// </summary>
	zoom_plate = 17301655,
}
}
}
